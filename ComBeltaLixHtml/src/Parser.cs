/*
 * Turns an HTML string into start-tag, end-tag, text, comment and declaration events, raised
 * synchronously and in document order. Process matches anchored regexes at the front of the
 * remaining string, removes the match and fires the event; startTagHandler does the same for a tag
 * name, its attributes and its closing bracket. A construct that fails after its opening "<", "</"
 * or "<!" loses only what was consumed, and what follows is read again as text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Com.BeltaLix.Html
{
	public class Parser 
	{
		/// <summary>
		/// Every pattern is anchored with ^, so Remove(Index, Length) always strips a prefix.
		/// </summary>
		private Regex plaintext;
		private Regex starttag;
		private Regex closetag;
		private Regex endtag;
		private Regex endsingletag;
		private Regex tagname;
		private Regex endtagname;
		private Regex commentstart;
		private Regex comment_finish;
		private Regex attribute;
		private Regex unquotedvalue;
		private Regex quotedvalue;

		public event EventHandler<StartTagEventArgs> StartTag;
		public event EventHandler<EndTagEventArgs> EndTag;
		public event EventHandler<TextEventArgs> Text;
		public event EventHandler<CommentEventArgs> Comment;
		public event EventHandler<DeclarationEventArgs> Declaration;
		
		public Parser()
		{
			initRegex();
		}
		 
		private void initRegex()
		{
			plaintext = new Regex("^([^<]+)");
			starttag = new Regex("^<");
			endtag = new Regex("^</");
			closetag = new Regex("^>");
			endsingletag = new Regex("^/?>");
			tagname = new Regex("^(([a-zA-Z][a-zA-Z0-9\\.\\-]*) *)");
			endtagname = new Regex("^([a-zA-Z][a-zA-Z0-9\\.\\-]*)( *>)");
			commentstart = new Regex("^(<!)");
			// Lazy up to the first ">": "<!-- a > b -->" yields "-- a " and leaves " b -->" as
			// text.
			comment_finish = new Regex("^([^>]*?)>", RegexOptions.Multiline);
			attribute = new Regex("^(([a-zA-Z][a-zA-Z0-9.\\-_:]*) *)");
			// The value runs to a space or ">", so in <a b=c/> the value is "c/" and the tag
			// closes on a plain ">"; quotedvalue accepts only double quotes.
			unquotedvalue = new Regex("(^= *([^\"'> ][^> ]*) *)");
			quotedvalue = new Regex("(^= *([\"])(.*?)([\"]) *)");
		}

		public virtual void Process(String text)
		{
			// Each pass consumes at least one character, because non-empty text starts with either
			// a non-"<" run or "<", so the loop ends only on empty text.
			while (true) 
			{
				int lastCount = text.Length;
				
				// The branches are tested as text, "<!", "</", "<"; starttag must stay last
				// because it also matches the other two openings.
				Match matchText = plaintext.Match(text);
				Match matchST = starttag.Match(text);
				Match matchET = endtag.Match(text);
				Match matchCommentStart = commentstart.Match(text);
				
				// New Content
				if (matchText.Success) 
				{
					text = text.Remove(matchText.Index, matchText.Length);
					if (Text != null) 
					{
						TextEvent nte = new TextEvent(matchText.Value);
						Text(this, new TextEventArgs(nte));
					}
				}
				// Comments and Declarations
				else if (matchCommentStart.Success) 
				{
					text = text.Remove(matchCommentStart.Index, matchCommentStart.Length);
					// With no ">" left, only "<!" is dropped and the rest becomes text.
					Match matchCommentFinish = comment_finish.Match(text);
					if (matchCommentFinish.Success) 
					{
						text = text.Remove(matchCommentFinish.Index, matchCommentFinish.Length);
						String comment = matchCommentFinish.Groups[1].Value;
						// "<!-- x -->" gives "-- x --"; any other "<!" content is a declaration.
						if (comment.StartsWith("--"))
						{
							// Whole thing was commented out, so it's a comment
							if (Comment != null) 
							{
								CommentEvent ce = new CommentEvent(comment);
								Comment(this, new CommentEventArgs(ce));
							}
						}
						else
						{
							if (Declaration != null)
							{
								DeclarationEvent de = new DeclarationEvent(comment);
								Declaration(this, new DeclarationEventArgs(de));
							}
						}
					}
				}
				else if (matchET.Success) 
				{
					text = text.Remove(matchET.Index, matchET.Length);
					// The name must be followed by optional spaces and ">", otherwise only "</" is
					// consumed; the name keeps its case.
					Match matchETName = endtagname.Match(text);
					if (matchETName.Success) 
					{
						text = text.Remove(matchETName.Index, matchETName.Length);
						if (EndTag != null) 
						{
							EndEvent ee = new EndEvent(matchETName.Groups[1].ToString());
							EndTag(this, new EndTagEventArgs(ee));
						}
					}
				}
				else if (matchST.Success) 
				{
					text = startTagHandler(matchST, text);
				}
				else 
				{
					// Reached only when the text is empty, so it prints once as Process ends.
					Console.Out.WriteLine("Could not recognise anything from here onwards");
				}
				if (lastCount == text.Length) 
				{
					break;
				}
			}
		}

		/// <summary>
		/// Consumes one start tag and returns the remainder; without a tag name only "&lt;" goes,
		/// so "&lt;1&gt;" becomes the text "1&gt;".
		/// </summary>
		private String startTagHandler(Match start, String text)
		{
			text = text.Remove(start.Index, start.Length);
			Match matchTagname = tagname.Match(text);
			if (matchTagname.Success) 
			{
				text = text.Remove(matchTagname.Index, matchTagname.Length);

				string tagn 	= matchTagname.Groups[2].ToString();

				Match matchAttribute = attribute.Match(text);
				// There is one table per tag, shared by reference with the StartEvent; a repeated
				// attribute name keeps its last value.
				Hashtable attributes = new Hashtable();
				while(matchAttribute.Success) 
				{
					text = text.Remove(matchAttribute.Index, matchAttribute.Length);

					string name 	= matchAttribute.Groups[2].ToString().ToLower(CultureInfo.InvariantCulture);
					string val 		= null;

					Match matchUnquotedValue = unquotedvalue.Match(text);
					Match matchQuotedValue = quotedvalue.Match(text);

					if (matchUnquotedValue.Success) 
					{
						text = text.Remove(matchUnquotedValue.Index, matchUnquotedValue.Length);

						val = matchUnquotedValue.Groups[2].ToString();
					} 
					else if (matchQuotedValue.Success) 
					{
						text = text.Remove(matchQuotedValue.Index, matchQuotedValue.Length);

						val = matchQuotedValue.Groups[3].ToString();
					}
					else
					{
						// Default Value Attribute
						val = name;
					}

					// A bare attribute maps to its own name, so "checked" is stored as
					// checked=checked.
					attributes[name] = val;

					matchAttribute = attribute.Match(text);
				}

				// closetag wins over a bare ">", so only "/>" skips the void-tag check.
				Match matchClose = closetag.Match(text);
				Match matchEndClose = endsingletag.Match(text);

				if (matchClose.Success) 
				{
					text = text.Remove(matchClose.Index, matchClose.Length);

					if (StartTag != null)
					{
						StartEvent se = new StartEvent(tagn, attributes);
						StartTag(this, new StartTagEventArgs(se));
					}
					 
					// This is a case-sensitive prefix test, so "BR" gets no implied end tag.
					if (tagn.StartsWith("br") ||
						tagn.StartsWith("hr") ||
						tagn.StartsWith("meta") ||
						tagn.StartsWith("nobr") ||
						tagn.StartsWith("img") ||
						tagn.StartsWith("input") 
						) 
					{
						// Implicit Endtag
						if (EndTag != null) 
						{
							EndEvent ee = new EndEvent(tagn);
							EndTag(this, new EndTagEventArgs(ee));
							
						}
					}
				} 
				else if (matchEndClose.Success) 
				{
					text = text.Remove(matchEndClose.Index, matchEndClose.Length);
					
					if (StartTag != null) 
					{
						StartEvent se = new StartEvent(tagn, attributes);
						StartTag(this, new StartTagEventArgs(se));
					}
					if (EndTag != null) 
					{
						EndEvent ee = new EndEvent(tagn);
						EndTag(this, new EndTagEventArgs(ee));
					}
				} 
				else 
				{
					// For <a b='x'> no event fires and the leftover "='x'>" is emitted as text on
					// the next pass.
					Console.Error.WriteLine("Found something: "+text);
				}
			}

			return text;
		}
	}
}
