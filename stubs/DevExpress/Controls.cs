// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls and the plain controls
// XtraForm, LabelControl, SimpleButton, PanelControl): only the members the plug-in calls,
// built on Windows Forms controls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// ButtonPredefines has only these four kinds in this stub; the DevExpress enum has many more
    /// glyph kinds.
    /// </summary>
    public enum ButtonPredefines { Close, Right, Ellipsis, Combo }
    public enum BorderStyles { Default, Flat, Office2003 }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    /// <summary>A list that tells its editor when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        internal Action Changed;
        public void AddRange(T[] items) { foreach (T i in items) Items.Add(i); Changed?.Invoke(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Controls;

    public class XtraForm : Form
    {
        public XtraForm() { Appearance.Changed = () => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed = () => Appearance.ApplyTo(this);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class SimpleButton : Button
    {
        static ToolTip tips;
        string toolTip = "";

        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
            Appearance.Changed = () => { Appearance.ApplyTo(this); UseVisualStyleBackColor = Appearance.BackColor.IsEmpty; };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// ButtonStyle is only stored here and never changes how the button is drawn, unlike
        /// DevExpress, where it sets the button's border look.
        /// </summary>
        public BorderStyles ButtonStyle { get; set; }
        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value ?? ""; (tips ?? (tips = new ToolTip())).SetToolTip(this, toolTip); }
        }
    }

    public class PanelControl : Panel
    {
        public PanelControl() { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
    }
}
