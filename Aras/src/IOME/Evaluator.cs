/*
 * Compiles method source into a type and runs it by reflection, and answers whether a method
 * dialect is supported and whether its compiler can be loaded, using an XML method config. The
 * config path comes from the "method_config" operating parameter, resolved against the application
 * base directory. The parsed document is taken from the server connection's cache when present,
 * otherwise loaded from disk. DoEval compiles and then runs. The support and compiler checks both
 * look up a Support element by dialect.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;

namespace Aras.IOME
{
    public partial class Evaluator
    {
        private static string MapPath(string path)
        {
            // A relative path is joined to the base directory; a rooted path is returned by
            // Path.Combine unchanged.
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
		private Aras.LORDEREL.IServerConnection InnovatorServerConnection;
		public Evaluator(Aras.LORDEREL.IServerConnection serverConnection)
		{
			InnovatorServerConnection = serverConnection;
		}
		internal object DoEval(string MethodID, 
			                   string MethodCode, 
			                   System.DateTime MethodDateTimeStamp, 
									string MethodType, 
			                   string MethodChecksum,
			                   object inDom,
			                   object outDom)
		{
			// Passes true for searchInPreviousResults, as DoCompile also does.
			System.Type t = CompileMethod(MethodID, MethodCode, MethodDateTimeStamp, MethodType, MethodChecksum, true);
			return RunMethod(inDom, outDom, t);
		}//public object DoEval(

		public object DoCompile(string MethodID, 
			                   string MethodCode, 
			                   System.DateTime MethodDateTimeStamp, 
								string MethodType, 
			                   string MethodChecksum)
		{
			return CompileMethod(MethodID, MethodCode, MethodDateTimeStamp, MethodType, MethodChecksum, true);
		}//public object DoCompile(string MethodID,

		private System.Type CompileMethod(string MethodID,
			                             string MethodCode,
			                             System.DateTime MethodDateTimeStamp,
			                              string MethodType,
			                              string MethodChecksum,
											bool searchInPreviousResults)
		{
			// Forwards to the fuller overload with a null list as its last argument.
			return CompileMethod(MethodID, MethodCode, MethodDateTimeStamp, MethodType, MethodChecksum, searchInPreviousResults, (List<string>)null);
		}

        private object RunMethod(object inDom, object outDom, Type restype)
        {
            object tp;
            // The compiled type must have a public parameterless constructor and a public instance
            // method named FNC_method.
            tp = Activator.CreateInstance(restype);
            MethodInfo mi = restype.GetMethod("FNC_method");
            // FNC_method receives input, output, the connection and a server context fetched fresh
            // on each run.
            return mi.Invoke(tp, new object[] { inDom, outDom, InnovatorServerConnection, InnovatorServerConnection.GetSrvContext() });
        }

		#region exception handling
		internal void CallSendErrorAndStop(string msg)
		{
			// Always throws, so callers never continue past this call.
			throw new ApplicationException(msg);
		}
		#endregion

		internal string get_method_config_filename()
		{
			// Falls back to "method-config.xml" when the parameter is unset.
			string p = (string) InnovatorServerConnection.GetOperatingParameter("method_config", "method-config.xml");
			return MapPath(p);
		}

		public XmlDocument get_method_config()
		{
			const string MethodConfigCacheKey = "METHOD_CONFIG";
			var cached_config = (XmlDocument) InnovatorServerConnection.GetFromCache(MethodConfigCacheKey);
			// A cache hit skips reading the file.
			if (cached_config!=null) { return cached_config; }
			
			string filename = get_method_config_filename();
			var d = new XmlDocument();
			d.PreserveWhitespace = true;
			d.Load(filename);
			// Only the exact string "true" stores the document; any other value reloads the file
			// on every call.
			if ((string) operating_parameter("MethodCacheConfig", "true") == "true") {
				cache_dependent_on_method_config(MethodConfigCacheKey, d);
			}
			return d;
		}

		internal void cache_dependent_on_method_config(string key, object value)
		{
			// The entry is registered with the config file path as its dependency.
			InnovatorServerConnection.InsertIntoCache(key, value, get_method_config_filename());
		}
		#region Operating Parameters
		private object operating_parameter(string key, object default_value)
		{
			return InnovatorServerConnection.GetOperatingParameter(key, default_value);
		}
		#endregion


		private static string MethodSupportPath(string name)
		{
			// For example, "C#" gives /MethodConfig/Support[@dialect='C#'].
			return "/MethodConfig/Support[@dialect='"+name+"']";
		}

		internal bool MethodTypeSupported(string name)
		{
			if(get_method_config().SelectSingleNode(MethodSupportPath(name)) != null)
			{	return true;
			}
			return false;
		}

		internal Type find_type_by_typename(Assembly ass, string name)
        {
			// Matches the namespace-qualified full name; the first matching type wins.
			foreach(System.Type t in ass.GetTypes()) 
				if(t.FullName == name) 
					return t;
			
			return null;
        }

		internal Assembly find_assembly_by_typename(string name)
		{
			// Only assemblies already loaded in the current domain are searched.
			foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies())
			{
				var t = find_type_by_typename(ass, name);
				if (!(t is null))
				{
					return ass;
				}
			}
			return null;
        }


		internal string GetCompilerName(string methodType)
        {
	        XmlDocument config = get_method_config();
	        // Assumes the dialect is supported; with no matching node the cast yields null and
	        // GetAttribute throws.
	        XmlElement node = (XmlElement) config.SelectSingleNode(MethodSupportPath(methodType));
	        return node.GetAttribute("compiler");
        }

        /// <summary>
        /// Try to determine if compiler availible on the machine
        /// </summary>
        internal bool CompilerCanBeLoaded(string methodType)
        {
	        XmlDocument config = get_method_config();
	        XmlElement node = (XmlElement) config.SelectSingleNode(MethodSupportPath(methodType));
	        string cName = node.GetAttribute("compiler");

    		// Check for class availibality
            Assembly ass = find_assembly_by_typename(cName);
            // The compiler type is not among loaded assemblies, so try to load its assembly from
            // the config.
            if(ass == null)
            {
	            // Try to load tools
    			try
    			{
					string assName = node.GetAttribute("AssemblyName");
    				// "partial" loads from a file path via LoadFrom; "full", any other value or a
    				// missing attribute loads by assembly name.
    				switch(node.GetAttribute("AssemblyNameType"))
    				{
    					case "partial":
    						ass = Assembly.LoadFrom(assName);
    						break;
    					
						case "full":
						default:
							ass = Assembly.Load(assName);
							break;
    				}
    			}
    			catch(Exception)
    			{
			        // Any load failure reports the compiler as unavailable instead of throwing.
			        return false;
    			}
            }
            // True when either the search or the load produced an assembly.
            return (ass != null);
        }

    }//public class Evaluator
}
