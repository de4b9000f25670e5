/*
 * Checks how many events a parser raises for an HTML page loaded from a test file. Before each
 * test, setup reads the file, creates the parser, attaches the base class's counting handlers and
 * zeroes the counters; the test then processes the text and compares the counts.
 */
using System;
using System.IO;
using NUnit.Framework;


namespace HtmlParserTests.Markup
{
	[TestFixture]
	public class EmptyPage : TestBase
	{
		[SetUp]
		public void Setup()
		{
			StreamReader sr = File.OpenText("TestFiles/emptypage.html");
			text = sr.ReadToEnd();
			sr.Close();

			parser = new Com.BeltaLix.Html.Parser();
			parser.Text += new EventHandler<Com.BeltaLix.Html.TextEventArgs>(parser_Text);
			parser.StartTag += new EventHandler<Com.BeltaLix.Html.StartTagEventArgs>(parser_StartTag);
			parser.EndTag += new EventHandler<Com.BeltaLix.Html.EndTagEventArgs>(parser_EndTag);
			parser.Comment += new EventHandler<Com.BeltaLix.Html.CommentEventArgs>(parser_Comment);
			parser.Declaration += new EventHandler<Com.BeltaLix.Html.DeclarationEventArgs>(parser_Declaration);
			// NUnit runs this before each test, so counts never carry over between tests.
			startTagCount = 0;
			endTagCount = 0;
			textCount = 0;
			declarationCount = 0;
			commentCount = 0;
		}

		[Test]
		public void TestEvents()
		{
			parser.Process(text);

			Assert.AreEqual(declarationCount, 1);
			Assert.AreEqual(startTagCount, 4);
			Assert.AreEqual(endTagCount, 4);
			Assert.AreEqual(textCount, 8);
		}
	}
}
