/*
 * EventArgs wrappers that hand a ParseEvent to the Parser's handlers. Each subclass constructor
 * accepts only its matching event class, so a StartTagEventArgs can only be built from a
 * StartEvent. HtmlEvent is still typed as the base, so a handler must cast it to reach
 * StartEvent.Attributes.
 */
using System;

namespace Com.BeltaLix.Html
{
	public class ParseEventArgs : EventArgs
	{
		private ParseEvent htmlEvent;
		
		public ParseEventArgs (ParseEvent htmlEvent)
		{
			this.htmlEvent = htmlEvent;
		}
		
		public ParseEvent HtmlEvent
		{
			get
			{
				return htmlEvent;
			}
		}
	}
		
	public class CommentEventArgs : ParseEventArgs
	{
		public CommentEventArgs(CommentEvent htmlEvent)
			: base(htmlEvent)
		{
		}
	}
	
	public class StartTagEventArgs : ParseEventArgs
	{
		public StartTagEventArgs(StartEvent htmlEvent)
			: base(htmlEvent)
		{
		}
	}
	
	public class EndTagEventArgs : ParseEventArgs
	{
		public EndTagEventArgs(EndEvent htmlEvent)
			: base(htmlEvent)
		{
		}
	}
	
	public class TextEventArgs : ParseEventArgs
	{
		public TextEventArgs(TextEvent htmlEvent)
			: base(htmlEvent)
		{
		}
	}

	public class DeclarationEventArgs : ParseEventArgs
	{
		public DeclarationEventArgs(DeclarationEvent htmlEvent)
			: base(htmlEvent)
		{
		}
	}

}
