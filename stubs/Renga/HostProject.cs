// Stand-in for the host application: the open project, kept in memory and loaded from a JSON project
// file (name; registered properties with the object types they are assigned to; model objects with their
// parameter and property values).
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Renga
{
    internal class HostProject : IProject, IProjectInfo, IModel, IModelObjectCollection, IPropertyManager, IOperation
    {
        public string name;
        public List<HostPropertyDefinition> properties = new List<HostPropertyDefinition>();
        public List<HostObject> objects = new List<HostObject>();

        internal static HostProject Load(string filePath)
        {
            HostProject project = JsonConvert.DeserializeObject<HostProject>(File.ReadAllText(filePath));
            project.FilePath = Path.GetFullPath(filePath);
            foreach (HostObject modelObject in project.objects)
            {
                modelObject.Project = project;
            }
            return project;
        }

        public string FilePath { get; private set; }
        public IModel Model => this;
        public IPropertyManager PropertyManager => this;
        public IProjectInfo ProjectInfo => this;
        string IProjectInfo.Name { get => name; set => name = value; }

        // An edit is made as it comes; Start keeps the properties and objects as they were, so that
        // Rollback can put them back.
        private string started;
        public IOperation CreateOperation() => this;
        public void Start() => started = JsonConvert.SerializeObject(new { properties, objects });
        public void Apply() => started = null;

        public void Rollback()
        {
            HostProject before = JsonConvert.DeserializeObject<HostProject>(started);
            properties = before.properties;
            objects = before.objects;
            objects.ForEach(modelObject => modelObject.Project = this);
            started = null;
        }

        public IModelObjectCollection GetObjects() => this;
        public IModelObject GetById(int id) => objects.FirstOrDefault(modelObject => modelObject.id == id);
        public int[] GetIds() => objects.Select(modelObject => modelObject.id).ToArray();

        public void RegisterProperty(Guid propertyId, PropertyDescription description)
        {
            properties.Add(new HostPropertyDefinition { id = propertyId, name = description.Name, type = description.Type });
        }

        public bool IsPropertyRegistered(Guid propertyId) => properties.Any(property => property.id == propertyId);

        public void AssignPropertyToType(Guid propertyId, Guid objectType)
        {
            properties.First(property => property.id == propertyId).objectTypes.Add(objectType);
        }
    }

    internal class HostPropertyDefinition
    {
        public Guid id;
        public string name;
        public PropertyType type;
        public HashSet<Guid> objectTypes = new HashSet<Guid>();
    }

    internal class HostObject : IModelObject, IParameterContainer, IPropertyContainer
    {
        public int id;
        public string name;
        public Guid objectType;
        public Dictionary<Guid, object> parameters = new Dictionary<Guid, object>();
        public Dictionary<Guid, object> properties = new Dictionary<Guid, object>();
        internal HostProject Project;

        public Guid ObjectType => objectType;
        public string Name => name;
        public string ObjectTypeS => objectType.ToString();
        public IParameterContainer GetParameters() => this;
        public IPropertyContainer GetProperties() => this;

        IParameter IParameterContainer.Get(Guid parameterId)
        {
            return parameters.ContainsKey(parameterId) ? new HostParameter(parameters[parameterId]) : null;
        }

        /// <summary>
        /// Every registered property assigned to this object's type, with its value or without one.
        /// </summary>
        IProperty IPropertyContainer.Get(Guid propertyId)
        {
            HostPropertyDefinition definition = Assigned().FirstOrDefault(property => property.id == propertyId);
            return definition == null ? null : new HostProperty(definition, properties);
        }

        public IGuidCollection GetIds() => new HostGuidCollection(Assigned().Select(property => property.id).ToList());

        private IEnumerable<HostPropertyDefinition> Assigned()
        {
            return Project.properties.Where(property => property.objectTypes.Contains(objectType));
        }
    }

    /// <summary>
    /// The JSON value's kind gives the value type; null is a parameter without a value.
    /// </summary>
    internal class HostParameter : IParameter
    {
        private readonly object value;

        internal HostParameter(object value)
        {
            this.value = value;
        }

        public ParameterValueType ValueType =>
            value is string ? ParameterValueType.ParameterValueType_String :
            value is bool ? ParameterValueType.ParameterValueType_Bool :
            value is long ? ParameterValueType.ParameterValueType_Int :
            value is double ? ParameterValueType.ParameterValueType_Double :
            ParameterValueType.ParameterValueType_Undefined;

        public bool HasValue() => value != null;
        public bool GetBoolValue() => (bool)value;
        public int GetIntValue() => Convert.ToInt32(value);
        public double GetDoubleValue() => Convert.ToDouble(value);
        public string GetStringValue() => (string)value;
    }

    internal class HostProperty : IProperty
    {
        private readonly HostPropertyDefinition definition;
        private readonly Dictionary<Guid, object> values;

        internal HostProperty(HostPropertyDefinition definition, Dictionary<Guid, object> values)
        {
            this.definition = definition;
            this.values = values;
        }

        public string Name => definition.name;
        public PropertyType Type => definition.type;
        public bool HasValue() => values.TryGetValue(definition.id, out object value) && value != null;

        public string GetStringValue() => (string)values[definition.id];
        public double GetDoubleValue() => Convert.ToDouble(values[definition.id]);
        public int GetIntegerValue() => Convert.ToInt32(values[definition.id]);
        public bool GetBooleanValue() => (bool)values[definition.id];

        /// <summary>
        /// Values are written straight into the object whether or not an operation was started. The
        /// host accepts changes to the model only inside a started operation.
        /// </summary>
        public void SetStringValue(string value) => values[definition.id] = value;
        public void SetDoubleValue(double value) => values[definition.id] = value;
        public void SetIntegerValue(int value) => values[definition.id] = value;
    }

    internal class HostGuidCollection : IGuidCollection
    {
        private readonly List<Guid> ids;

        internal HostGuidCollection(List<Guid> ids)
        {
            this.ids = ids;
        }

        public int Count => ids.Count;
        public Guid Get(int index) => ids[index];
    }
}
