using System;
using System.Collections;
using System.Collections.Generic;
using Com.BeltaLix.Html;
using NUnit.Framework;


namespace HtmlParserTests.Markup
{
	/// <summary>
	/// Parses short inline strings, one rule of the parser per test.
	/// </summary>
	[TestFixture]
	public class InlineMarkup : TestBase
	{
		// Every event as "Type Text", in the order raised, and the attributes of the last start tag.
		private List<string> events;
		private Hashtable attributes;

		[SetUp]
		public void Setup()
		{
			parser = new Com.BeltaLix.Html.Parser();
			parser.Text += new EventHandler<TextEventArgs>(parser_Text);
			parser.StartTag += new EventHandler<StartTagEventArgs>(parser_StartTag);
			parser.EndTag += new EventHandler<EndTagEventArgs>(parser_EndTag);
			parser.Comment += new EventHandler<CommentEventArgs>(parser_Comment);
			parser.Declaration += new EventHandler<DeclarationEventArgs>(parser_Declaration);
			parser.Text += new EventHandler<TextEventArgs>(record);
			parser.StartTag += new EventHandler<StartTagEventArgs>(record);
			parser.EndTag += new EventHandler<EndTagEventArgs>(record);
			parser.Comment += new EventHandler<CommentEventArgs>(record);
			startTagCount = 0;
			endTagCount = 0;
			textCount = 0;
			declarationCount = 0;
			commentCount = 0;
			this.events = new List<string>();
			this.attributes = null;
		}

		private void record(object sender, ParseEventArgs e)
		{
			this.events.Add(e.HtmlEvent.Type + " " + e.HtmlEvent.Text);
			if (e.HtmlEvent is StartEvent)
			{
				this.attributes = ((StartEvent)e.HtmlEvent).Attributes;
			}
		}

		[Test]
		public void TestComment()
		{
			parser.Process("<!-- a -->");

			Assert.AreEqual(1, commentCount);
			Assert.AreEqual(0, declarationCount);
			Assert.AreEqual(new string[] { "Comment -- a --" }, this.events);
		}

		[Test]
		public void TestAttributes()
		{
			parser.Process("<Div CLASS=\"a  b\" width=10 hidden id=1 ID=2>");

			Assert.AreEqual(new string[] { "Start Div" }, this.events);
			Assert.AreEqual(4, this.attributes.Count);
			Assert.AreEqual("a  b", this.attributes["class"]);
			Assert.AreEqual("10", this.attributes["width"]);
			Assert.AreEqual("hidden", this.attributes["hidden"]);
			Assert.AreEqual("2", this.attributes["id"]);

			// Words and values at the start of later lines stay in the text.
			parser.Process("<p hidden>\nHello\n=b\n=\"a\"");

			Assert.AreEqual(1, this.attributes.Count);
			Assert.AreEqual("hidden", this.attributes["hidden"]);
			Assert.AreEqual(new string[] { "Start Div", "Start p", "Text \nHello\n=b\n=\"a\"" }, this.events);
		}

		[Test]
		public void TestEndTags()
		{
			parser.Process("<p/><br><hr><meta><nobr><img><input><p></p  >");

			Assert.AreEqual(new string[] {
				"Start p", "End p",
				"Start br", "End br", "Start hr", "End hr", "Start meta", "End meta",
				"Start nobr", "End nobr", "Start img", "End img", "Start input", "End input",
				"Start p", "End p" }, this.events);
		}

		[Test]
		public void TestMalformed()
		{
			// "<" or "</" without a name is dropped and what follows it is text, even a name on a
			// later line; a tag that never closes is dropped whole.
			parser.Process("a</ >b<p x");
			parser.Process("1 < 2\n</ >\nend>");

			Assert.AreEqual(0, endTagCount);
			Assert.AreEqual(0, startTagCount);
			Assert.AreEqual(new string[] { "Text a", "Text  >b", "Text 1 ", "Text  2\n", "Text  >\nend>" }, this.events);
		}
	}
}
