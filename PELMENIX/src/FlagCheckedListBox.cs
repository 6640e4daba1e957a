using System;
using System.Windows.Forms;

namespace PELMENIX
{
    /// <summary>
    /// A checked list of the bits of a [Flags] enum. Each item is one bit, shown by its
    /// description.
    /// </summary>
    public class FlagCheckedListBox : CheckedListBox
    {
        private Enum enumValueFilter = null;

        /// <summary>
        /// The bits that are listed. Setting it rebuilds the items; bits that stay listed keep
        /// their check.
        /// </summary>
        public Enum EnumValueFilter
        {
            get
            {
                return enumValueFilter;
            }
            set
            {
                long checkedBits = GetCheckedBits();
                long filter = Convert.ToInt64(value);
                enumValueFilter = value;

                Items.Clear();
                foreach (Enum bit in Enum.GetValues(value.GetType()))
                {
                    long b = Convert.ToInt64(bit);
                    // Only single bits are items. Zero and combined members are left out.
                    if ((b != 0) && ((b & (b - 1)) == 0) && ((filter & b) == b))
                    {
                        Items.Add(CALTEVEXUtils.GetEnumKeyDescription(bit), (checkedBits & b) == b);
                    }
                }
            }
        }

        /// <summary>
        /// The checked bits, as a value of the filter's enum type. Setting it checks exactly the
        /// items whose bits are in the value.
        /// </summary>
        public Enum EnumValue
        {
            get
            {
                return (Enum)Enum.ToObject(enumValueFilter.GetType(), GetCheckedBits());
            }
            set
            {
                long bits = Convert.ToInt64(value);
                for (int i = 0; i < Items.Count; i++)
                {
                    long b = Convert.ToInt64(CALTEVEXUtils.GetEnumByDescription(enumValueFilter.GetType(), (string)Items[i]));
                    SetItemChecked(i, (bits & b) == b);
                }
            }
        }

        private long GetCheckedBits()
        {
            long bits = 0;
            foreach (string item in CheckedItems)
            {
                bits |= Convert.ToInt64(CALTEVEXUtils.GetEnumByDescription(enumValueFilter.GetType(), item));
            }
            return bits;
        }
    }
}
