using System;
using com.caen.RFIDLibrary;

namespace PTEMEAMS.Modules
{
	/// <summary>
	/// The base class of a plug-in: a class in a *.dll of the PlugIns folder beside the program.
	/// </summary>
	public abstract class CAENModule
	{
		/// <summary>The name shown in the PlugIns list, which selects the plug-in to execute.</summary>
		public abstract string Key { get; }

		/// <summary>The version of the plug-in's assembly, unless the plug-in gives another.</summary>
		public virtual Version Version
		{
			get { return GetType().Assembly.GetName().Version; }
		}

		public abstract void Execute(CAENRFIDReader reader, CAENRFIDLogicalSource source);
	}
}
