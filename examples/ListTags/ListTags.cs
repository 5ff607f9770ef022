using System;
using System.Windows.Forms;
using com.caen.RFIDLibrary;
using PTEMEAMS.Modules;

namespace Examples
{
	/// <summary>
	/// An example plug-in: lists the IDs of the tags in the field of the source it is given.
	/// </summary>
	public class ListTags : CAENModule
	{
		public override string Key
		{
			get { return "List tags"; }
		}

		public override void Execute(CAENRFIDReader reader, CAENRFIDLogicalSource source)
		{
			string text = "";
			foreach (CAENRFIDTag tag in source.InventoryTag())
				text += BitConverter.ToString(tag.GetId()).Replace("-", "") + "\n";
			MessageBox.Show(text == "" ? "No tag in the field" : text, Key);
		}
	}
}
