using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Demo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's forms as a user does, each test against a reader file it writes, with
/// Mono's registry in a folder of its own.
/// </summary>
static class Ui
{
	public static readonly string Bin = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
	public static readonly string Temp = Path.Combine(Path.GetTempPath(), "demo-tests-" + Guid.NewGuid().ToString("N"));
	public const string Tag1 = "tag EPC=300833B2DDD9014000000001 TID=E2003412013AF500 USER=000000000000000000000000\n";
	public const string Tag2 = "tag EPC=E20000001234567890ABCDEF TID=E2801100 RESERVED=1122334400000000\n";
	const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	/// <summary>The texts of the dialogs that the last Open showed.</summary>
	public static List<string> Dialogs;

	static Ui()
	{
		Directory.CreateDirectory(Temp);
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Temp, "registry"));
	}

	public static string Reader(string model, string firmware, string tags)
	{
		return "model " + model + "\nserial 0123\nfirmware " + firmware + "\n" + tags;
	}

	/// <summary>Shows a MainForm on COM1 against a reader file holding text, with no settings file unless kept.</summary>
	public static MainForm Open(string reader, bool keepSettings = false)
	{
		string file = Path.Combine(Temp, Guid.NewGuid() + ".txt");
		File.WriteAllText(file, reader);
		Environment.SetEnvironmentVariable("CAENRFID_READER", reader == null ? null : file);
		if (!keepSettings)
			File.Delete(Path.Combine(Bin, "config.dat"));
		MainForm form = new MainForm(1);
		Dialogs = Do(delegate { form.Show(); Application.DoEvents(); });
		return form;
	}

	/// <summary>Runs action; each modal dialog it opens is answered (closed by default). Returns their texts.</summary>
	public static List<string> Do(Action action, Action<Form> answer = null)
	{
		List<string> seen = new List<string>();
		List<Form> answered = new List<Form>();
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			foreach (Form f in new ArrayList(Application.OpenForms))
				if (f.Modal && !answered.Contains(f))
				{
					answered.Add(f);
					FieldInfo text = f.GetType().GetField("msgbox_text", Private);
					seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
					if (answer != null) answer(f); else f.Close();
				}
		};
		timer.Start();
		try { action(); }
		finally { timer.Dispose(); }
		return seen;
	}

	public static T Get<T>(object owner, string name)
	{
		Type type = owner.GetType();
		while (type.GetField(name, Private) == null) type = type.BaseType;
		return (T)type.GetField(name, Private).GetValue(owner);
	}

	public static T Child<T>(Control parent, string name) where T : Control
	{
		return (T)parent.Controls.Find(name, true)[0];
	}

	/// <summary>Clicks the form's control named name, answering the dialogs it opens.</summary>
	public static List<string> Click(MainForm form, string name, Action<Form> answer = null)
	{
		Control control = Get<Control>(form, name);
		return Do(delegate { Call(control, "OnClick", EventArgs.Empty); }, answer);
	}

	public static object Call(object owner, string method, params object[] args)
	{
		Type type = owner as Type ?? owner.GetType();
		while (type.GetMethod(method, Private) == null) type = type.BaseType;
		return type.GetMethod(method, Private).Invoke(owner is Type ? null : owner, args);
	}

	/// <summary>The rows of the form's small log list.</summary>
	public static List<string> Log(MainForm form)
	{
		List<string> rows = new List<string>();
		foreach (ListViewItem item in Get<ListView>(form, "_lv").Items) rows.Add(item.Text);
		return rows;
	}

	public static string Text(MainForm form, string name)
	{
		return Get<Control>(form, name).Text;
	}

	public static void Close(Form form)
	{
		Do(form.Close);
		form.Dispose();
	}
}
