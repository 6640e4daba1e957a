using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace PELMENIX
{
    /// <summary>
    /// Helpers shared by the forms.
    /// </summary>
    public static class NTTUtils
    {
        /// <summary>
        /// Applies the form's resources for the given culture again: to the form, to its controls
        /// and to the items of its tool strips, drop-down items included. Each object is looked up
        /// by its designer name.
        /// </summary>
        public static void LoadTextFromResource(Form form, CultureInfo culture)
        {
            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            resources.ApplyResources(form, "$this", culture);
            ApplyToControls(resources, form.Controls, culture);
        }

        private static void ApplyToControls(ComponentResourceManager resources, Control.ControlCollection controls, CultureInfo culture)
        {
            foreach (Control control in controls)
            {
                resources.ApplyResources(control, control.Name, culture);
                if (control is ToolStrip)
                {
                    ApplyToItems(resources, ((ToolStrip)control).Items, culture);
                }
                ApplyToControls(resources, control.Controls, culture);
            }
        }

        private static void ApplyToItems(ComponentResourceManager resources, ToolStripItemCollection items, CultureInfo culture)
        {
            foreach (ToolStripItem item in items)
            {
                resources.ApplyResources(item, item.Name, culture);
                if (item is ToolStripDropDownItem)
                {
                    ApplyToItems(resources, ((ToolStripDropDownItem)item).DropDownItems, culture);
                }
            }
        }
    }
}
