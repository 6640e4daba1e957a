// Stand-in for Flobbster's PropertyBag (Flobbster.Windows.Forms): only the members PELMENIX calls.
using System;
using System.Collections.Generic;

namespace Flobbster.Windows.Forms
{
    /// <summary>
    /// A set of property definitions whose values are read and written through OnGetValue and
    /// OnSetValue.
    /// </summary>
    public class PropertyBag
    {
        private List<PropertySpec> properties = new List<PropertySpec>();

        public List<PropertySpec> Properties
        {
            get { return properties; }
        }

        public virtual void OnGetValue(PropertySpecEventArgs e)
        {
        }

        public virtual void OnSetValue(PropertySpecEventArgs e)
        {
        }
    }

    /// <summary>
    /// One property definition. Category, label, description, editor and type converter are
    /// accepted but not used.
    /// </summary>
    public class PropertySpec
    {
        private string name;
        private string typeName;

        public PropertySpec(string name, Type type, object defaultValue, string category, string label, string description, bool readOnly, string editor, string typeConverter, string regex)
        {
            this.name = name;
            this.typeName = type.AssemblyQualifiedName;
            DefaultValue = defaultValue;
            ReadOnly = readOnly;
            Regex = regex;
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Assembly-qualified name of the value type, for Type.GetType.
        /// </summary>
        public string TypeName
        {
            get { return typeName; }
        }

        public object DefaultValue { get; set; }

        public bool Init { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Pattern a new value must match, or null.
        /// </summary>
        public string Regex { get; set; }
    }

    public class PropertySpecEventArgs : EventArgs
    {
        private PropertySpec property;

        public PropertySpecEventArgs(PropertySpec property, object value)
        {
            this.property = property;
            Value = value;
        }

        public PropertySpec Property
        {
            get { return property; }
        }

        public object Value { get; set; }
    }
}
