/*
 * Gives parser test fixtures shared state and event handlers. Each handler writes a label and the
 * event's text to standard error, then increments its own counter, so a derived fixture subscribes
 * them and asserts the totals after processing.
 */
using System;
using Com.BeltaLix.Html;

namespace HtmlParserTests
{
	public abstract class TestBase
	{
		protected Com.BeltaLix.Html.Parser parser;
		/// <summary>
		/// Markup that a derived fixture's setup reads from disk and later passes to the parser.
		/// </summary>
		protected String text;
		protected int startTagCount;
		protected int endTagCount;
		protected int textCount;
		protected int declarationCount;
		protected int commentCount;

		protected void parser_Declaration(object sender, DeclarationEventArgs e)
		{
			Console.Error.WriteLine("Declaration " + e.HtmlEvent.Text);
			++declarationCount;
		}

		protected void parser_Comment(object sender, CommentEventArgs e)
		{
			Console.Error.WriteLine("Comment " + e.HtmlEvent.Text);
			++commentCount;
		}

		protected void parser_EndTag(object sender, EndTagEventArgs e)
		{
			Console.Error.WriteLine("End tag " + e.HtmlEvent.Text);
			++endTagCount;
		}

		protected void parser_StartTag(object sender, StartTagEventArgs e)
		{
			Console.Error.WriteLine("Start tag " + e.HtmlEvent.Text);
			++startTagCount;
		}

		protected void parser_Text(object sender, TextEventArgs e)
		{
			Console.Error.WriteLine("text '" + e.HtmlEvent.Text + "'");
			++textCount;
		}
	}
}
