/*
 * An empty public class whose only member is a parameterless constructor.
 */
namespace Obdetec.Cubed.Designer
{
	public class ApplicationCommands
	{
		public ApplicationCommands()
		{
		}
	}
}
