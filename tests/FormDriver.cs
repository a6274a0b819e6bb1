using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartCone.Tests
{
    /// <summary>
    /// Drives the real main window: its controls by Name, its buttons by PerformClick, and the modal
    /// boxes they open, closed from a WinForms timer.
    /// </summary>
    internal class FormDriver : IDisposable
    {
        public readonly FormSmartCone Form = new FormSmartCone();

        public FormDriver()
        {
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name) where T : class
        {
            return typeof(FormSmartCone).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form) as T;
        }

        public void Set(string name, object value)
        {
            object control = Get<object>(name);
            if (control is ComboBox) ((ComboBox)control).SelectedIndex = (int)value;
            else if (control is CheckBox) ((CheckBox)control).Checked = (bool)value;
            else ((Control)control).Text = (string)value;
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public double Number(string name)
        {
            return double.Parse(Text(name));
        }

        public object Call(string method, params object[] arguments)
        {
            return typeof(FormSmartCone).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, arguments);
        }

        // Clicks a button or menu item and returns the text of each modal box it opened.
        public List<string> Click(string name, Action<Form> inspect = null)
        {
            object control = Get<object>(name);
            return Dialogs(() =>
            {
                if (control is Button) ((Button)control).PerformClick();
                else ((ToolStripMenuItem)control).PerformClick();
            }, inspect);
        }

        public List<string> Dialogs(Action action, Action<Form> inspect = null)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in ToList(Application.OpenForms))
                {
                    if (!open.Modal) continue;
                    FieldInfo message = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    seen.Add(message != null ? (string)message.GetValue(open) : open.Text);
                    if (inspect != null) inspect(open);
                    open.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        private static List<Form> ToList(FormCollection forms)
        {
            List<Form> list = new List<Form>();
            foreach (Form form in forms) list.Add(form);
            return list;
        }

        // The five rows of the flow grid, column by column.
        public double Grid(int row, int column)
        {
            return double.Parse(Get<DataGridView>("gridFlowResults").Rows[row].Cells[column].Value.ToString());
        }

        public int GridRows
        {
            get { return Get<DataGridView>("gridFlowResults").Rows.Count; }
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
