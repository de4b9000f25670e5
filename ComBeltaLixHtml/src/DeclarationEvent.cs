/*
 * Holds the text between "<!" and ">" when it does not begin with "--".
 */
namespace Com.BeltaLix.Html
{
	public class DeclarationEvent : ParseEvent
	{
		public DeclarationEvent(string text) : base(ParseType.Declaration, text)
		{
		}
	}
}
