/*
 * Renga plugin entry point plus static model helpers. Initialize creates the application object,
 * the log, a project-open hook and an about button, then starts the shared WebServer on localhost
 * port 9000; Stop shuts the server down. The helpers share RengaApp and Logger: FilterElements
 * turns Included category conditions into matching elements, CheckElementParameters reads the
 * requested parameters and properties from each one, and GetParameterValue and GetPropertyValue
 * render values as strings. CreateModelProperty and WriteParametersValueToModelObjects each change
 * the model inside one Renga operation that is applied at the end.
 */
using TelroRen.API;
using TelroRen.API.Models;
using TelroRen.Logging;
using TelroRen.RengaModels;
using TelroRen.RengaUtils;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Renga;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TelroRen
{
    public partial class TelroRen : IPlugin
    {
        /// <summary>
        /// Set in Initialize and read by every static helper that reaches the project or the
        /// selection.
        /// </summary>
        public static IApplication RengaApp;
        public static IUI RengaUi;
        private string ProjectPath = null;
        public static Dictionary<string, List<int>> SelectedObjects;
        /// <summary>
        /// Created in Initialize; the static helpers log through it, so Initialize must run before
        /// they are used.
        /// </summary>
        public static PluginLogger Logger;
        /// <summary>
        /// Kept in a field so Stop can detach the ProjectOpened handler it was given.
        /// </summary>
        private ApplicationEventSource FollowApplication;
        private ActionEventSource FollowAction;


        /// <summary>
        /// Order matters: RengaApp must exist before the event source, UI and WebServer use it, and
        /// Logger must exist before the first log write. Always returns true; an exception from any
        /// step propagates out instead.
        /// </summary>
        public bool Initialize(string pluginFolder)
        {
            RengaApp = new Application();

            // The constructor creates the log file but not its folders, so File.CreateText throws
            // if the folder under local application data is missing.
            Logger = new PluginLogger(
                 Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                 @"\Renga Software\Renga Standard\plugin.log");
            // The plugin folder path is the first entry written in each session.
            Logger.LogToFile(pluginFolder);

            FollowApplication = new ApplicationEventSource(RengaApp);
            FollowApplication.ProjectOpened += ChangeProjectAction;

            var RengaUi = RengaApp.UI;
            var pluginPanel = RengaUi.CreateUIPanelExtension();
            var aboutPluginAction = RengaUi.CreateAction();
            aboutPluginAction.DisplayName = "IRMA Plugin";
            FollowAction = new ActionEventSource(aboutPluginAction);

            // Clicking the panel button shows the AboutPlugin text in an information message box.
            FollowAction.Triggered += (object sender, EventArgs args) =>
            {
                RengaUi.ShowMessageBox(MessageIcon.MessageIcon_Info, "О программе", AboutPlugin());
            };

            pluginPanel.AddToolButton(aboutPluginAction);
            RengaUi.AddExtensionToPrimaryPanel(pluginPanel);

            // Instance is called twice and the log records whether both calls returned the same
            // object; with the singleton this logs "Webserver True", since a bool concatenates as
            // True or False.
            var web_server = WebServer.Instance(RengaApp);
            var web_server2 = WebServer.Instance(RengaApp);
            bool same = false;
            if (web_server == web_server2) { same = true; }
            Logger.LogToFile("Webserver " + same);
            // WebServer.Start builds the base URL from this host and port and ignores the call if
            // the server is already running.
            web_server.Start("localhost", "9000");


            return true;
        }

        /// <summary>
        /// Instance returns the existing server here, so the argument only matters if none was
        /// created yet.
        /// </summary>
        public void Stop()
        {
            WebServer.Instance(RengaApp).Stop();
            FollowApplication.ProjectOpened -= ChangeProjectAction;
        }

        /// <summary>
        /// Keeps only conditions whose category is exactly "Category". Any condition text other
        /// than "Included" becomes an exclude entry; for example, "Not included" with property G
        /// yields RengaCategoryFilter(G, false). A null conditions list makes the foreach throw.
        /// </summary>
        public static List<RengaCategoryFilter> ConvertCategoryFilterFromEir(EirFilter filter)
        {
            List<RengaCategoryFilter> categoryFilters = new List<RengaCategoryFilter>();
            foreach (EirFilterCondition condition in filter.conditions)
            {
                if (condition.category != "Category")
                {
                    continue;
                }

                bool include = false;
                if (condition.condition == "Included")
                {
                    include = true;
                }

                categoryFilters.Add(new RengaCategoryFilter(condition.property, include));
            }

            return categoryFilters;
        }

        /// <summary>
        /// Returns an empty list when no project is open or there are no conditions; otherwise only
        /// category conditions affect the result.
        /// </summary>
        public static List<RengaElement> FilterElements(EirFilter filter)
        {
            List<RengaElement> filteredElements = new List<RengaElement>();

            if (RengaApp.Project == null)
            {
                return filteredElements;
            }

            // An empty condition list yields no elements rather than every element.
            if (filter.conditions.Count() == 0)
            {
                return filteredElements;
            }

            // conditionType Category and condition Included/Not included
            List<RengaCategoryFilter> filterCategory = ConvertCategoryFilterFromEir(filter);
            // Exclude entries select nothing in FilterModelObjectByCategory, so only Included
            // categories produce elements.
            List<RengaElement> filteredModelObjects = FilterModelObjectByCategory(filterCategory);
            filteredElements.AddRange(filteredModelObjects);

            return filteredElements;
        }


        /// <summary>
        /// Makes two passes over the same definitions. The first looks each name up among
        /// ParameterIds and reads that Renga parameter; the second parses saprFields.rengaGUID and
        /// reads that property. Each definition can therefore add up to two entries, one per pass.
        /// </summary>
        public static RengaElementsWithParameters CheckRengaElementParameter(RengaElement element, List<EirParameter> filterParameters)
        {
            RengaElementsWithParameters checkedParameters = new RengaElementsWithParameters()
            {
                id = element.id,
                category = element.category,
                name = element.name,
                type = element.type,

            };

            List<RengaParameters> parameters = new List<RengaParameters>();

            foreach (EirParameter parameter in filterParameters)
            {
                Logger.LogToFile(parameter.name);
                // A name that is not a static member of ParameterIds gives Guid.Empty and skips
                // only this first pass for that definition.
                Guid guid = RengaDictionary.GetGuidFromDictionary(typeof(ParameterIds), parameter.name);
                if (guid == Guid.Empty)
                    continue;

                bool isPresent = false;
                string value = string.Empty;
                string paramValueType = string.Empty;
                // A missing parameter leaves the entry with isPresent false and an empty value and
                // value type.
                IParameter rengaParameter = element.parameters.Get(guid);
                if (rengaParameter != null)
                {
                    isPresent = true;
                    value = GetParameterValue(rengaParameter);
                    // Stores the enum name, such as ParameterValueType_Int.
                    paramValueType = rengaParameter.ValueType.ToString();
                }

                parameters.Add(new RengaParameters()
                {
                    id = guid,
                    name = parameter.name,
                    parameterType = string.Empty,
                    parameterValueType = paramValueType,
                    parameterValue = value,
                    isPresent = isPresent
                });

            }

            // The second pass runs for every definition whatever the first pass found; its entries
            // leave parameterValueType unset, so it stays null.
            foreach (EirParameter parameter in filterParameters)
            {
                Logger.LogToFile(parameter.name);
                // Guid.Parse throws on an empty or malformed rengaGUID, so one such definition
                // makes the whole call throw.
                Guid rengaGuid = Guid.Parse(parameter.saprFields.rengaGUID);
                Logger.LogToFile("ID:" + rengaGuid.ToString());
                bool isPresent = false;
                string value = string.Empty;
                IProperty rengaProperty = element.properties.Get(rengaGuid);
                if (rengaProperty != null)
                {
                    isPresent = true;
                    value = GetPropertyValue(rengaProperty);
                }

                parameters.Add(new RengaParameters()
                {
                    id = rengaGuid,
                    name = parameter.name,
                    parameterType = string.Empty,
                    parameterValue = value,
                    isPresent = isPresent
                });

            }


            checkedParameters.parameters = parameters;
            return checkedParameters;
        }

        /// <summary>
        /// Marks each mapping field as filled when it differs from Guid.Empty or the empty string.
        /// Example: a set id, an empty parameterType and a parameterValueType of
        /// "ParameterValueType_Int" give rengaGUID true, rengaParameterType false and
        /// rengaParameterTypeValue true.
        /// </summary>
        public static SaprFieldsFullness GetRengaSaprFields(RengaParameters parameter)
        {
            SaprFieldsFullness saprFields = new SaprFieldsFullness();
            if (parameter.id!=Guid.Empty)
            { saprFields.rengaGUID = true; }
            if (parameter.parameterType != string.Empty)
            { saprFields.rengaParameterType = true; }
            if (parameter.parameterValueType != string.Empty)
            { saprFields.rengaParameterTypeValue = true; }

            return saprFields;
        }


        /// <summary>
        /// Checks each element in order against the same definitions; with no project open it
        /// returns empty even when elements were passed.
        /// </summary>
        public static List<RengaElementsWithParameters> CheckElementParameters(List<RengaElement> filteredElements, List<EirParameter> filterParameters)
        {
            List<RengaElementsWithParameters> checkedElements = new List<RengaElementsWithParameters>();
            if (RengaApp.Project == null)
            {
                return checkedElements;
            }

            foreach (RengaElement element in filteredElements)
            {
                checkedElements.Add(CheckRengaElementParameter(element, filterParameters));
            }

            return checkedElements;
        }

        /// <summary>
        /// Collects the properties of the given objects as property-type EirParameters, keeping the
        /// first occurrence of each property Guid across all objects. Expects an open project and
        /// ids of existing objects.
        /// </summary>
        public static List<EirParameter> GetAllParameters(List<int> modelObjectsIds)
        {
            List<EirParameter> allParameters = new List<EirParameter>();
            // Deduplicating across objects means two objects sharing a property yield one entry,
            // named from the first object that has it.
            HashSet<Guid> uniqueGuid = new HashSet<Guid>();


            IModel model = RengaApp.Project.Model;
            IModelObjectCollection allModelObjects = model.GetObjects();
            foreach (var modelObjectId in modelObjectsIds)
            {
                IModelObject modelObject = allModelObjects.GetById(modelObjectId);
                IPropertyContainer propertyContainer = modelObject.GetProperties();

                var idProperties = propertyContainer.GetIds();
                // Ids are walked by position in the id collection, and each property is then
                // fetched by its Guid.
                for (int i = 0; i < idProperties.Count; i++)
                {
                    Guid id = idProperties.Get(i);
                    if (uniqueGuid.Contains(id))
                    {
                        continue;
                    }
                    else
                    {
                        uniqueGuid.Add(id);
                    }
                    IProperty property = propertyContainer.Get(id);


                    // Only rengaGUID and rengaParameterType are mapped; rengaParameterValueType
                    // stays empty from the SaprFields constructor.
                    EirParameter eirParameter = new EirParameter();
                    SaprFields eirMappings = new SaprFields();
                    eirMappings.rengaGUID = id.ToString();
                    // Stores the PropertyType enum name, such as PropertyType_String.
                    eirMappings.rengaParameterType = property.Type.ToString();
                    eirParameter.id = id;
                    eirParameter.name = property.Name;
                    eirParameter.type = EirParameterType.property;
                    eirParameter.saprFields = eirMappings;

                    allParameters.Add(eirParameter);
                }


            }

            return allParameters;
        }

        /// <summary>
        /// Renders a parameter value as a string. Returns empty when the parameter has no value or
        /// its value type is undefined or not one of the listed cases.
        /// </summary>
        public static string GetParameterValue(IParameter parameter)
        {
            string value = string.Empty;
            if (parameter.HasValue() == false)
            {
                return value;
            }

            ParameterValueType valueType = parameter.ValueType;
            switch (valueType)
            {
                case ParameterValueType.ParameterValueType_Int:
                    return parameter.GetIntValue().ToString();
                case ParameterValueType.ParameterValueType_String:
                    return parameter.GetStringValue().ToString();
                case ParameterValueType.ParameterValueType_Double:
                    // double.ToString uses the current culture, so the decimal separator follows
                    // system settings.
                    return parameter.GetDoubleValue().ToString();
                case ParameterValueType.ParameterValueType_Bool:
                    // A bool renders as "True" or "False".
                    return parameter.GetBoolValue().ToString();
                case ParameterValueType.ParameterValueType_Undefined:
                    return value;
            }
            return value;
        }

        /// <summary>
        /// Same pattern for properties. Types other than the four listed yield an empty string even
        /// when HasValue is true.
        /// </summary>
        public static string GetPropertyValue(IProperty property)
        {
            string value = string.Empty;
            if (property.HasValue() == false)
            {
                return value;
            }

            PropertyType propertyType = property.Type;
            switch (propertyType)
            {
                case PropertyType.PropertyType_String:
                    return property.GetStringValue().ToString();
                case PropertyType.PropertyType_Double:
                    return property.GetDoubleValue().ToString();
                case PropertyType.PropertyType_Integer:
                    return property.GetIntegerValue().ToString();
                case PropertyType.PropertyType_Boolean:
                    return property.GetBooleanValue().ToString();
            }
            return value;
        }
        
        
        /// <summary>
        /// Registers property.id as a new string property and assigns it to the object type of
        /// every listed element, all inside one operation. Returns false when no project is open or
        /// the id is already registered. Example: ids of two walls of one type and a column give
        /// two types, so AssignPropertyToType runs twice.
        /// </summary>
        public static bool CreateModelProperty(List<int> elementIds, RengaProperty property)
        {
            if (RengaApp.Project == null)
                return false;

            PropertyDescription propertyDescription = new PropertyDescription();
            propertyDescription.Name = property.name;
            // The registered type is always string, whatever the RengaProperty's parameterType
            // says.
            propertyDescription.Type = PropertyType.PropertyType_String;

            IModel model = RengaApp.Project.Model;
            IModelObjectCollection allModelObjects = model.GetObjects();

            // The set ensures each object type is assigned once, even when many listed elements
            // share it.
            HashSet<Guid> uniqueTypes = new HashSet<Guid>();


            IOperation operation = RengaApp.Project.CreateOperation();
            operation.Start();

            IPropertyManager propertyManager = RengaApp.Project.PropertyManager;
            bool isPropertyRegistered = propertyManager.IsPropertyRegistered(property.id);

            // This exit comes after operation.Start, so it rolls the operation back.
            if (isPropertyRegistered)
            {
                operation.Rollback();
                return false;
            }

            foreach (var elementId in elementIds)
            {
                IModelObject modelObject = allModelObjects.GetById(elementId);
                // Ids with no matching object are skipped instead of failing the call.
                if (modelObject == null)
                {
                    continue;
                }

                uniqueTypes.Add(modelObject.ObjectType);
            }

            // Registration happens even when no listed element exists, leaving a property with no
            // type assignments.
            propertyManager.RegisterProperty(property.id, propertyDescription);

            foreach (Guid type in uniqueTypes)
            {
                propertyManager.AssignPropertyToType(property.id, type);
                Logger.LogToFile($"Assign property {property.name} to object type {type.ToString()}");
            }



            // Apply commits the registration and all type assignments together.
            operation.Apply();

            return true;
        }


        /// <summary>
        /// Handler for ProjectOpened; it only logs, and only when a project is open.
        /// </summary>
        private void ChangeProjectAction(string filePath)
        {
            if (RengaApp.Project == null)
            {
                return;
            }
            Logger.LogToFile("Open project: " + filePath);
        }

        /// <summary>
        /// Scans every model object against every filter and adds an element for each include
        /// filter whose category equals the object's ObjectType. An object matched by two include
        /// filters with the same Guid is added twice.
        /// </summary>
        public static List<RengaElement> FilterModelObjectByCategory(List<RengaCategoryFilter> filterCategory)
        {
            List<RengaElement> filteredElement = new List<RengaElement>();
            if (RengaApp.Project == null)
                return filteredElement;

            IModel model = RengaApp.Project.Model;
            IModelObjectCollection allModelObjects = model.GetObjects();
            // All ids are read up front and each object is then fetched by id; a null result is
            // skipped.
            int[] allModelObjectIds = allModelObjects.GetIds();

            foreach (int id in allModelObjectIds)
            {

                IModelObject modelObject = allModelObjects.GetById(id);

                if (modelObject == null)
                {
                    continue;
                }

                foreach (var filter in filterCategory)
                {
                    Guid category = filter.category;
                    string name = modelObject.Name;


                    // Exclude filters fall through here, so they never remove an object that
                    // another filter included.
                    if (filter.include == true && modelObject.ObjectType == category)
                    {
                        string mark = string.Empty;
                        // An object without a Mark parameter keeps an empty mark.
                        IParameter markParameter = modelObject.GetParameters().Get(ParameterIds.Mark);
                        if (markParameter != null && markParameter.HasValue())
                        {
                            mark = GetParameterValue(markParameter);
                        }

                        // The Mark text goes into the type slot and ObjectTypeS into category,
                        // following the constructor's argument order.
                        filteredElement.Add(new RengaElement(id, name, mark, modelObject.ObjectTypeS, modelObject.GetParameters(), modelObject.GetProperties()));
                    }

                }

            }
            return filteredElement;
        }

        /// <summary>
        /// Replaces the current selection with the given ids, then returns the ids read back from
        /// the selection.
        /// </summary>
        public static List<int> SelectModelObjectsByIds(List<int> ListIds)
        {
            ISelection selection = RengaApp.Selection;
            selection.SetSelectedObjects(ListIds.ToArray());
            // OfType<int> keeps only the int items from the returned collection.
            List<int> SelectedIds = selection.GetSelectedObjects().OfType<int>().ToList();

            return SelectedIds;
        }

        /// <summary>
        /// Writes each value to the matching property on every listed element, inside one
        /// operation. A property the element lacks is skipped, and an existing one is skipped when
        /// overwriteExistingValue is false, so with that flag false nothing is written. Returns
        /// false when no project is open.
        /// </summary>
        public static bool WriteParametersValueToModelObjects(List<int> elementIds, List<WriteParameter> parameters)
        {
            if (RengaApp.Project == null)
                return false;

            IModel model = RengaApp.Project.Model;
            IModelObjectCollection allModelObjects = model.GetObjects();

            IOperation operation = RengaApp.Project.CreateOperation();
            operation.Start();

            try
            {
                // Unknown element ids are skipped instead of failing the whole write.
                foreach (var elementId in elementIds)
                {
                    IModelObject modelObject = allModelObjects.GetById(elementId);
                    if (modelObject == null)
                    {
                        continue;
                    }

                    IPropertyContainer propertyContainer = modelObject.GetProperties();


                    foreach (WriteParameter parameter in parameters)
                    {
                        Logger.LogToFile($"Set parameter {parameter.name} value on model object {modelObject.Name}");
                        // Guid.Parse throws on an empty rengaGUID, and SetPropertyValue on an
                        // unparsable number.
                        IProperty property = propertyContainer.Get(Guid.Parse(parameter.saprFields.rengaGUID));
                        // This method never creates properties; only properties already on the
                        // element can be written.
                        if (property != null)
                        {
                            // Check if need overwrite existing parameter value
                            if (parameter.overwriteExistingValue == false)
                            {
                                continue;
                            }
                            SetPropertyValue(property, parameter.value);
                        }
                    }


                }
            }
            catch (Exception)
            {
                // A failed write rolls back the values already written and reports failure.
                operation.Rollback();
                return false;
            }

            operation.Apply();
            return true;
        }

        /// <summary>
        /// Converts the string to the property's type. Int32.Parse and Double.Parse use the current
        /// culture, so the accepted number format follows system settings, and text that does not
        /// parse throws. Boolean and other types are left unchanged with no error.
        /// </summary>
        public static void SetPropertyValue(IProperty property, string value)
        {
            PropertyType propertyType = property.Type;
            switch (propertyType)
            {
                case PropertyType.PropertyType_String:
                    property.SetStringValue(value);
                    break;
                case PropertyType.PropertyType_Integer:
                    property.SetIntegerValue(Int32.Parse(value));
                    break;
                case PropertyType.PropertyType_Double:
                    property.SetDoubleValue(Double.Parse(value));
                    break;
            }

        }




        /// <summary>
        /// Text for the about message box shown by the panel button.
        /// </summary>
        private string AboutPlugin()
        {
            return "Плагин IRMA для Renga версия 1.5. Copyright Пример Софт";
        }
    }
}
