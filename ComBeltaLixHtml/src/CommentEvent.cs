/*
 * Holds a comment's text between "<!" and ">", dashes included.
 */
namespace Com.BeltaLix.Html
{
	public class CommentEvent : ParseEvent
	{
		public CommentEvent(string text) : base (ParseType.Comment, text)
		{
		}
	}
}
