// Stand-in for DevExpress WinForms editors (DevExpress.XtraEditors, .Repository): only the members
// the plug-in calls. Each editor is a Windows Forms control that hosts a real TextBox, ComboBox or
// CheckBox; EditValue is the editor's value, kept in step with what the inner control shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of an editor (one class serves every editor kind).</summary>
    public class RepositoryItem : ISupportInitialize
    {
        bool readOnly;
        char passwordChar;
        object dataSource;
        string valueMember = "", displayMember = "";
        RepositoryItem calendarTimeProperties;
        internal Action Changed;

        public RepositoryItem()
        {
            Appearance.Changed = AppearanceReadOnly.Changed = Notify;
        }

        void Notify() { Changed?.Invoke(); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        /// <summary>
        /// DisplayFormat, EditFormat and Mask are only stored here: no editor formats its text or
        /// restricts input by them, unlike DevExpress, which applies them. CalcEdit and DateEdit
        /// use fixed formats instead.
        /// </summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskProperties Mask { get; } = new MaskProperties();
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public RepositoryItem CalendarTimeProperties { get { return calendarTimeProperties ?? (calendarTimeProperties = new RepositoryItem()); } }
        /// <summary>
        /// NullText and NullValuePrompt are stored but never shown here, unlike DevExpress, which
        /// displays them while the value is empty.
        /// </summary>
        public string NullText { get; set; } = "";
        public string NullValuePrompt { get; set; } = "";
        /// <summary>
        /// ShowDropDown is stored and ignored here; in DevExpress it decides whether a click opens
        /// the popup.
        /// </summary>
        public ShowDropDown ShowDropDown { get; set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Notify(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; Notify(); } }
        public object DataSource { get { return dataSource; } set { dataSource = value; Notify(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; Notify(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; Notify(); } }

        /// <summary>
        /// BeginInit does nothing here, so every property set during initialization still refreshes
        /// the editor, and EndInit refreshes once more; DevExpress defers those updates until
        /// EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { Notify(); }
    }
}

namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control
    {
        protected readonly Control Inner;
        readonly List<Control> buttons = new List<Control>();
        object editValue;
        bool syncing;

        public event EventHandler EditValueChanged;
        public event ButtonPressedEventHandler ButtonClick;

        protected BaseEdit(Control inner, object value)
        {
            editValue = value;
            Inner = inner;
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            TabStop = false;
            Size = new Size(100, 20);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) => OnClick(e);
            inner.TextChanged += (s, e) => { if (!syncing) OnInnerChanged(); OnTextChanged(e); };
            Properties.Changed = ApplyProperties;
            Properties.Buttons.Changed = ShowButtons;
            Redisplay();
        }

        public RepositoryItem Properties { get; } = new RepositoryItem();

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetValue(value, true); }
        }

        public override string Text
        {
            get { return Inner == null ? base.Text : Inner.Text; }
            set
            {
                if (Inner == null) { base.Text = value; return; }
                object v = ParseText(value ?? "");
                if (v != Unparsed) EditValue = v;
            }
        }

        public void SelectAll()
        {
            if (Inner is TextBoxBase t) t.SelectAll();
            else if (Inner is ComboBox c && c.DropDownStyle != ComboBoxStyle.DropDownList) c.SelectAll();
        }

        /// <summary>ParseText's answer for a text that gives no value yet (the value stays).</summary>
        protected static readonly object Unparsed = new object();

        /// <summary>The user changed the inner control's text.</summary>
        protected virtual void OnInnerChanged() { }

        /// <summary>Called with the value the user's input gives; ignored while code sets the value.</summary>
        protected void UserChanged(object value)
        {
            if (!syncing) SetValue(value, false);
        }

        void SetValue(object value, bool show)
        {
            if (Equals(editValue, value)) return;
            editValue = value;
            if (show) Redisplay();
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void Redisplay()
        {
            syncing = true;
            try { ShowValue(); }
            finally { syncing = false; }
        }

        /// <summary>Puts EditValue into the inner control.</summary>
        protected virtual void ShowValue() { Inner.Text = EditValue == null || EditValue is DBNull ? "" : Convert.ToString(EditValue); }

        /// <summary>The value a text gives.</summary>
        protected virtual object ParseText(string text) { return text; }

        protected virtual void ApplyProperties()
        {
            // A read-only editor whose inner control is not a text box is disabled here, so it
            // greys out and cannot take focus, unlike DevExpress, where a read-only editor stays
            // enabled.
            if (Inner is TextBoxBase t) t.ReadOnly = Properties.ReadOnly;
            else Inner.Enabled = !Properties.ReadOnly;
            if (Inner is TextBox tb) tb.PasswordChar = Properties.PasswordChar;
            Properties.Appearance.ApplyTo(Inner);
            if (Properties.ReadOnly && !Properties.AppearanceReadOnly.BackColor.IsEmpty)
                Inner.BackColor = Properties.AppearanceReadOnly.BackColor;
        }

        // Each editor button (but the drop-down arrow, which the inner control has itself) is a
        // small real button at the right that raises ButtonClick.
        void ShowButtons()
        {
            foreach (Control b in buttons) { Controls.Remove(b); b.Dispose(); }
            buttons.Clear();
            foreach (EditorButton eb in Properties.Buttons)
            {
                if (eb.Kind == ButtonPredefines.Combo) continue;
                string text = eb.Kind == ButtonPredefines.Close ? "X" : eb.Kind == ButtonPredefines.Right ? ">" : "...";
                var b = new Button { Text = text, Width = 22, Dock = DockStyle.Right, TabStop = false };
                b.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(eb));
                buttons.Add(b);
                Controls.Add(b);
            }
            Inner.BringToFront();
        }

        protected override void Select(bool directed, bool forward) { Inner.Select(); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner.Focus(); }

        // Leaving shows the value in its normal form again (e.g. an emptied amount as 0).
        protected override void OnLeave(EventArgs e) { Redisplay(); base.OnLeave(e); }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(null) { }

        protected TextEdit(object value) : base(new TextBox(), value) { }

        protected override void OnInnerChanged()
        {
            object v = ParseText(Inner.Text);
            if (v != Unparsed) UserChanged(v);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            ((TextBox)Inner).Multiline = true;
            ((TextBox)Inner).ScrollBars = ScrollBars.Vertical;
        }
    }

    public class CalcEdit : TextEdit
    {
        public CalcEdit() : base(0m)
        {
            Inner.KeyPress += (s, e) =>
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && ".,-".IndexOf(e.KeyChar) < 0) e.Handled = true;
            };
        }

        public decimal Value
        {
            get
            {
                try { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); }
                catch (Exception) { return 0m; }
            }
            set { EditValue = value; }
        }

        /// <summary>
        /// The amount always uses the fixed format #,0.## in a plain text box with no calculator
        /// popup, unlike DevExpress CalcEdit, which follows DisplayFormat and offers a calculator.
        /// </summary>
        protected override void ShowValue() { Inner.Text = Value.ToString("#,0.##", CultureInfo.CurrentCulture); }

        protected override object ParseText(string text)
        {
            decimal d;
            if (text.Trim().Length == 0) return 0m;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) return d;
            return Unparsed;
        }
    }

    public class DateEdit : TextEdit
    {
        public DateTime DateTime
        {
            get
            {
                try { return EditValue == null || EditValue is DBNull ? DateTime.MinValue : Convert.ToDateTime(EditValue); }
                catch (Exception) { return DateTime.MinValue; }
            }
            set { EditValue = value; }
        }

        /// <summary>
        /// The date always shows as yyyy-MM-dd HH:mm in a plain text box with no calendar popup,
        /// unlike DevExpress DateEdit, which follows DisplayFormat and offers a calendar.
        /// </summary>
        protected override void ShowValue() { Inner.Text = EditValue == null || EditValue is DBNull ? "" : DateTime.ToString("yyyy-MM-dd HH:mm"); }

        protected override object ParseText(string text)
        {
            DateTime d;
            if (text.Trim().Length == 0) return null;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
            return Unparsed;
        }
    }

    public class CheckEdit : BaseEdit
    {
        public CheckEdit() : base(new CheckBox(), false)
        {
            ((CheckBox)Inner).CheckedChanged += (s, e) => UserChanged(((CheckBox)Inner).Checked);
        }

        public bool Checked
        {
            get { return EditValue is bool b && b; }
            set { EditValue = value; }
        }

        public override string Text { get { return Inner?.Text ?? ""; } set { if (Inner != null) Inner.Text = value; } }

        protected override void ShowValue() { ((CheckBox)Inner).Checked = Checked; }
    }

    public class ComboBoxEdit : BaseEdit
    {
        public ComboBoxEdit() : base(new ComboBox(), null)
        {
        }

        protected override void OnInnerChanged()
        {
            ComboBox c = (ComboBox)Inner;
            UserChanged(c.SelectedIndex >= 0 && c.Text == Convert.ToString(c.SelectedItem) ? c.SelectedItem : c.Text);
        }

        protected override void ShowValue()
        {
            ComboBox c = (ComboBox)Inner;
            c.SelectedIndex = EditValue == null ? -1 : c.Items.IndexOf(EditValue);
            base.ShowValue();
        }
    }

    /// <summary>Chooses a row of Properties.DataSource; EditValue is the row's ValueMember value.</summary>
    public class LookUpEdit : BaseEdit
    {
        readonly List<DataRow> rows = new List<DataRow>();

        /// <summary>
        /// This is a plain drop-down list showing only the DisplayMember text, with no column grid
        /// and no typing to search, unlike the DevExpress LookUpEdit popup.
        /// </summary>
        public LookUpEdit() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, null)
        {
            ComboBox c = (ComboBox)Inner;
            c.SelectedIndexChanged += (s, e) => { if (c.SelectedIndex >= 0) UserChanged(ValueOf(rows[c.SelectedIndex])); };
            c.DropDown += (s, e) => { if (SourceRows().Count != rows.Count) Redisplay(); };
        }

        public bool IsPopupOpen { get { return ((ComboBox)Inner).DroppedDown; } }

        /// <summary>The named column of the chosen row, or null when no row is chosen.</summary>
        public object GetColumnValue(string fieldName)
        {
            DataRow r = SourceRows().Find(x => Same(ValueOf(x), EditValue));
            return r != null && r.Table.Columns.Contains(fieldName) ? r[fieldName] : null;
        }

        List<DataRow> SourceRows()
        {
            var list = new List<DataRow>();
            DataView view = Properties.DataSource as DataView ?? (Properties.DataSource as DataTable)?.DefaultView;
            if (view != null) foreach (DataRowView v in view) list.Add(v.Row);
            return list;
        }

        object ValueOf(DataRow r)
        {
            return r.Table.Columns.Contains(Properties.ValueMember) ? r[Properties.ValueMember] : r;
        }

        static bool Same(object a, object b)
        {
            if (a == null || b == null || a is DBNull || b is DBNull) return false;
            return a.Equals(b) || a.ToString() == b.ToString();
        }

        protected override void ShowValue()
        {
            ComboBox c = (ComboBox)Inner;
            rows.Clear();
            rows.AddRange(SourceRows());
            c.BeginUpdate();
            c.Items.Clear();
            foreach (DataRow r in rows)
                c.Items.Add(Convert.ToString(r.Table.Columns.Contains(Properties.DisplayMember) ? r[Properties.DisplayMember] : ValueOf(r)));
            c.EndUpdate();
            c.SelectedIndex = rows.FindIndex(r => Same(ValueOf(r), EditValue));
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Redisplay();
        }
    }
}
