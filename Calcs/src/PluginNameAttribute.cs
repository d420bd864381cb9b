/*
 * Attribute, allowed only on classes, holding a name string set through its constructor.
 */
namespace Calcs
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
	public class PluginNameAttribute : System.Attribute
	{
		public string Name { get; private set;  }

		public PluginNameAttribute(string name)
		{
			this.Name = name;
		}
	}

}
