/*
 * Holds a raw run of text between tags, with entities left undecoded.
 */
namespace Com.BeltaLix.Html
{
	public class TextEvent : ParseEvent
	{
		public TextEvent(string text) : base(ParseType.Text, text)
		{
		}
	}
}
