// Stand-in for the host application: the one running host that every Application reaches, its UI and
// its selection. What the real host shows on screen is written here as one line to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Renga
{
    public class Application : IApplication
    {
        internal static HostProject OpenedProject;
        internal static event Action<string> Opened;
        private static readonly HostUI HostUI = new HostUI();
        private static readonly HostSelection HostSelection = new HostSelection();

        static Application()
        {
            // The host's data folder, where plugins such as this one keep their log.
            Directory.CreateDirectory(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Renga Software", "Renga Standard"));
        }

        public IUI UI => HostUI;
        public IProject Project => OpenedProject;
        public ISelection Selection => HostSelection;
        public ProductVersion Version => new ProductVersion { Major = 1, BuildNumber = 100 };

        /// <summary>
        /// The host's File > Open: loads the project file, makes it the open project and raises ProjectOpened.
        /// </summary>
        public static void OpenProject(string filePath)
        {
            OpenedProject = HostProject.Load(filePath);
            Opened?.Invoke(OpenedProject.FilePath);
        }

        public static void CloseProject()
        {
            OpenedProject = null;
        }

        public static IEnumerable<string> PrimaryPanelButtons()
        {
            return HostUI.PrimaryPanel.Select(action => action.DisplayName);
        }

        /// <summary>
        /// Clicks the primary panel's button of that name; false when there is none.
        /// </summary>
        public static bool ClickButton(string displayName)
        {
            HostAction button = HostUI.PrimaryPanel.FirstOrDefault(action => action.DisplayName == displayName);
            button?.Click();
            return button != null;
        }
    }

    internal class HostUI : IUI
    {
        internal readonly List<HostAction> PrimaryPanel = new List<HostAction>();

        public IUIPanelExtension CreateUIPanelExtension() => new HostPanelExtension();
        public IAction CreateAction() => new HostAction();

        public void ShowMessageBox(MessageIcon icon, string title, string message)
        {
            Console.WriteLine($"MessageBox {icon} \"{title}\": {message}");
        }

        public void AddExtensionToPrimaryPanel(IUIPanelExtension panel)
        {
            PrimaryPanel.AddRange(((HostPanelExtension)panel).Buttons);
        }
    }

    internal class HostPanelExtension : IUIPanelExtension
    {
        internal readonly List<HostAction> Buttons = new List<HostAction>();

        public void AddToolButton(IAction action) => Buttons.Add((HostAction)action);
    }

    internal class HostAction : IAction
    {
        internal event EventHandler Triggered;

        public string DisplayName { get; set; }

        internal void Click() => Triggered?.Invoke(this, EventArgs.Empty);
    }

    internal class HostSelection : ISelection
    {
        private int[] selected = new int[0];

        public Array GetSelectedObjects() => selected;

        /// <summary>
        /// Keeps the ids that exist in the open project.
        /// </summary>
        public void SetSelectedObjects(Array objectIds)
        {
            int[] existing = Application.OpenedProject?.GetIds() ?? new int[0];
            int[] ids = objectIds.Cast<int>().Where(existing.Contains).ToArray();
            if (!ids.SequenceEqual(selected))
            {
                Console.WriteLine("Selection: " + string.Join(", ", ids));
            }
            selected = ids;
        }
    }
}
