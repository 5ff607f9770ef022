using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace PTEMEAMS.Modules
{
	/// <summary>
	/// Finds the plug-ins: the classes in the *.dll files of the PlugIns folder beside the program.
	/// </summary>
	public class ModuleManager
	{
		private static ModuleManager instance = new ModuleManager();
		private string directory = Path.Combine(Path.GetDirectoryName(typeof(ModuleManager).Assembly.Location), "PlugIns");

		public static ModuleManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// One instance of every concrete class deriving from type in the plug-in assemblies, or
		/// null when there is none. An assembly that fails to load is skipped.
		/// </summary>
		public ArrayList Get(Type type)
		{
			ArrayList list = new ArrayList();
			if (Directory.Exists(directory))
			{
				foreach (string file in Directory.GetFiles(directory, "*.dll"))
				{
					try
					{
						foreach (Type t in Assembly.LoadFrom(file).GetTypes())
							if (t.IsClass && !t.IsAbstract && type.IsAssignableFrom(t))
								list.Add(Activator.CreateInstance(t));
					}
					catch (Exception)
					{
					}
				}
			}
			return list.Count > 0 ? list : null;
		}

		/// <summary>The plug-in deriving from type whose Key is key, or null.</summary>
		public object Get(Type type, string key)
		{
			ArrayList list = Get(type);
			if (list != null)
				foreach (object module in list)
					if (module is CAENModule && ((CAENModule)module).Key == key)
						return module;
			return null;
		}
	}
}
