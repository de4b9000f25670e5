/*
 * Reads the whole file named by the first argument into one string, passes it to a Parser, and
 * prints one console line for each event the parser raises. The handlers are attached before
 * Process is called so that no event is missed.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using Com.BeltaLix.Html;

namespace PrintEvents
{
	/// <summary>
	/// Parses the HTML file named by the one argument and prints each event on a line of its own.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			Parser parser = new Parser();
			parser.Text += new EventHandler<TextEventArgs>(parser_Text);
			parser.StartTag += new EventHandler<StartTagEventArgs>(parser_StartTag);
			parser.EndTag += new EventHandler<EndTagEventArgs>(parser_EndTag);
			parser.Comment += new EventHandler<CommentEventArgs>(parser_Comment);
			parser.Declaration += new EventHandler<DeclarationEventArgs>(parser_Declaration);
			// With no argument, args[0] throws before anything is parsed.
			parser.Process(File.ReadAllText(args[0]));
		}

		private static void parser_Declaration(object sender, DeclarationEventArgs e)
		{
			Console.WriteLine("Declaration " + e.HtmlEvent.Text);
		}

		private static void parser_Comment(object sender, CommentEventArgs e)
		{
			Console.WriteLine("Comment " + e.HtmlEvent.Text);
		}

		private static void parser_EndTag(object sender, EndTagEventArgs e)
		{
			Console.WriteLine("End tag " + e.HtmlEvent.Text);
		}

		private static void parser_StartTag(object sender, StartTagEventArgs e)
		{
			StringBuilder line = new StringBuilder("Start tag " + e.HtmlEvent.Text);
			// Hashtable order is not source order; keys arrive lowercased, a repeated name keeps
			// its last value, and a bare attribute such as hidden prints as hidden="hidden".
			foreach (DictionaryEntry attribute in ((StartEvent)e.HtmlEvent).Attributes)
			{
				line.Append(" " + attribute.Key + "=\"" + attribute.Value + "\"");
			}
			Console.WriteLine(line.ToString());
		}

		private static void parser_Text(object sender, TextEventArgs e)
		{
			// The quotes show the spaces and line breaks kept in the text.
			Console.WriteLine("text '" + e.HtmlEvent.Text + "'");
		}
	}
}
