// Stand-in for the host application (the desktop BIM/CAD program that loads this plugin): the parts of
// its .NET API that the plugin uses and src/Renga does not declare. The GUIDs are made for this stand-in.
using System;

namespace Renga
{
    public interface IPlugin
    {
        bool Initialize(string pluginFolder);
        void Stop();
    }

    public interface IUI
    {
        IUIPanelExtension CreateUIPanelExtension();
        IAction CreateAction();
        void ShowMessageBox(MessageIcon icon, string title, string message);
        void AddExtensionToPrimaryPanel(IUIPanelExtension panel);
    }

    public interface IUIPanelExtension
    {
        void AddToolButton(IAction action);
    }

    public enum MessageIcon
    {
        MessageIcon_Info
    }

    public enum ParameterValueType
    {
        ParameterValueType_Undefined,
        ParameterValueType_Bool,
        ParameterValueType_Int,
        ParameterValueType_Double,
        ParameterValueType_String
    }

    public enum PropertyType
    {
        PropertyType_Double,
        PropertyType_String,
        PropertyType_Integer,
        PropertyType_Boolean
    }

    public struct ProductVersion
    {
        public int Major;
        public int BuildNumber;
    }

    public struct PropertyDescription
    {
        public string Name;
        public PropertyType Type;
    }

    public static class ObjectTypes
    {
        public static Guid Wall { get; } = new Guid("ce753dae-7ad9-4f73-b3cf-901d74425c2a");
        public static Guid Column { get; } = new Guid("d72f3eb8-d3ea-46dd-88d1-1a8b2dc500ec");
        public static Guid Beam { get; } = new Guid("184b54d1-6ed5-42b0-8837-8183cdad17d0");
        public static Guid Floor { get; } = new Guid("8eb14187-12f4-4d57-86d5-517e8ec9d9ad");
        public static Guid Door { get; } = new Guid("29376aee-8c08-4e65-a5e0-d8810d0752f8");
        public static Guid Window { get; } = new Guid("38b7618d-c6dd-4163-af44-2471096e525e");
    }

    public static class ParameterIds
    {
        public static Guid Mark { get; } = new Guid("e2522197-35d9-4224-9009-0d10ab188a8b");
        public static Guid Height { get; } = new Guid("62134cf0-8abe-49bc-8c7c-28fb5b59946d");
        public static Guid Thickness { get; } = new Guid("17782109-65e8-493a-82eb-01714af5ae50");
        public static Guid LoadBearing { get; } = new Guid("d3dc1fed-7dea-4087-a301-269e169cfbf0");
    }

    public class ApplicationEventSource
    {
        public event Action<string> ProjectOpened;

        public ApplicationEventSource(IApplication application)
        {
            // The application argument is ignored here and the static Application.Opened is used
            // instead. The host's ApplicationEventSource listens to the application it is given.
            Application.Opened += filePath => ProjectOpened?.Invoke(filePath);
        }
    }

    public class ActionEventSource
    {
        public event EventHandler Triggered;

        public ActionEventSource(IAction action)
        {
            ((HostAction)action).Triggered += (sender, args) => Triggered?.Invoke(sender, args);
        }
    }
}
