/*
 * Read-only base that pairs a ParseType with its text; each subclass fixes the type, so handlers
 * can switch on Type rather than test classes.
 */
using System;

namespace Com.BeltaLix.Html
{	
	public enum ParseType
	{
		Start, End, Comment, Declaration, Text
	}
	
	public class ParseEvent
	{
		private ParseType type;
		private string 	text;

		public ParseEvent(ParseType type, string text)
		{
			this.type = type;
			this.text = text;
		}

		public string Text
		{
			get
			{
				return text;
			}
		}
		public ParseType Type
		{
			get
			{
				return type;
			}
		}
	}
}
