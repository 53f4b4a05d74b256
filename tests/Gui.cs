using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using RalmeRexFrm;

/// <summary>
/// Drives the screens: answers modal dialogs from a timer that ticks in their message loop.
/// </summary>
public static class Gui
{
    /// <summary>Acts once on the first shown form of type T (and title, where given).</summary>
    public static void OnDialog<T>(Action<T> act, string title = null) where T : Form
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms)
                if (form is T && form.Visible && (title == null || form.Text == title))
                {
                    timer.Dispose();
                    act((T)form);
                    return;
                }
        };
        timer.Start();
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    public static void Click(Control parent, string name)
    {
        Find<Button>(parent, name).PerformClick();
    }

    public static void SetText(Control parent, string name, string text)
    {
        Find<Control>(parent, name).Text = text;
    }

    /// <summary>Types text into a grid cell as its editor, then leaves the cell.</summary>
    public static void Type(DataGridView grid, int column, int row, string text)
    {
        grid.CurrentCell = grid[column, row];
        if (!grid.IsCurrentCellInEditMode) grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.EndEdit();
    }

    public static void ClickCell(DataGridView grid, int column, int row)
    {
        typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
    }

    public static string[] Row(DataGridView grid, int row, int columns)
    {
        string[] values = new string[columns];
        for (int c = 0; c < columns; c++) values[c] = Convert.ToString(grid[c, row].Value);
        return values;
    }

    /// <summary>Answers every message box while it lives, keeping what each said.</summary>
    public class Messages : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public Messages()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form is FrmMessageBox && form.Visible)
                    {
                        Texts.Add(form.Text + ":" + Find<Label>(form, "labelMessage").Text);
                        form.Close();
                        return;
                    }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
