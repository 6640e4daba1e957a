using System;
using System.Data;

namespace PELMENIX
{
    /// <summary>
    /// Enum helpers for the screen controls. An enum member is shown by its name with '_' shown
    /// as ' '.
    /// </summary>
    public static class CALTEVEXUtils
    {
        /// <summary>
        /// Builds a table of the enum's members, column "Enum" holding the value and column
        /// "Description" its text, for combo box binding.
        /// </summary>
        /// <param name="type">The enum type.</param>
        /// <returns></returns>
        public static DataTable GetEnumAsDataTable(Type type)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Enum", typeof(object));
            table.Columns.Add("Description", typeof(string));
            foreach (Enum value in Enum.GetValues(type))
            {
                table.Rows.Add(value, GetEnumKeyDescription(value));
            }
            return table;
        }

        /// <summary>
        /// Retrieves the text shown for an enum value.
        /// </summary>
        /// <param name="value">The enum value.</param>
        /// <returns></returns>
        public static string GetEnumKeyDescription(Enum value)
        {
            return value.ToString().Replace('_', ' ');
        }

        /// <summary>
        /// Retrieves the enum value shown by a text, the inverse of GetEnumKeyDescription.
        /// </summary>
        /// <param name="type">The enum type.</param>
        /// <param name="description">The text shown.</param>
        /// <returns></returns>
        public static object GetEnumByDescription(Type type, string description)
        {
            return Enum.Parse(type, description.Replace(' ', '_'));
        }
    }
}
