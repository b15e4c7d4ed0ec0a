// Stand-in for the commercial control suite's UltraComboEditor: a drop-down list whose items
// pair a data value with the text shown, raising ValueChanged when the selection changes.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class ValueListItem
    {
        internal ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        /// <summary>
        /// DataValue and DisplayText are internal here, so callers cannot read an item's value or
        /// text. In the real control both are public.
        /// </summary>
        internal object DataValue { get; private set; }

        internal string DisplayText { get; private set; }

        public override string ToString()
        {
            return DisplayText ?? Convert.ToString(DataValue);
        }
    }

    public class ValueListItemsCollection
    {
        private readonly ComboBox.ObjectCollection _items;

        internal ValueListItemsCollection(ComboBox.ObjectCollection items)
        {
            _items = items;
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            _items.Add(item);
            return item;
        }
    }

    public class UltraComboEditor : ComboBox
    {
        private readonly ValueListItemsCollection _items;
        private readonly Appearance _appearance = new Appearance();

        public event EventHandler ValueChanged;

        public UltraComboEditor()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            _items = new ValueListItemsCollection(base.Items);
        }

        public new ValueListItemsCollection Items
        {
            get { return _items; }
        }

        public Appearance Appearance
        {
            get { return _appearance; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!_appearance.BackColor.IsEmpty)
            {
                BackColor = _appearance.BackColor;
            }
            if (!_appearance.ForeColor.IsEmpty)
            {
                ForeColor = _appearance.ForeColor;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
    }
}
