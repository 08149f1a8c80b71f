/*
 * Walks an XML string one tag at a time without building a tree. Each Read moves idx to the next
 * tag and sets tagName and isOpeningTag. For opening tags it also sets content to the trimmed text
 * up to the next '<'.
 */
using System;
using System.Collections.Generic;

public class TinyXmlReader
{
	private int idx = 0;

	private string xmlString = string.Empty;
	public bool isOpeningTag = false;
	public string tagName = string.Empty;
	public string content = string.Empty;

	public TinyXmlReader (string newXmlString)
	{
		xmlString = newXmlString;
	}
	
	private int IndexOf(char _c, int _i)
	{
		for (int i = _i; i < xmlString.Length; i++) 
		{ 
			if (xmlString[i] == _c) return i;
		}
		return -1;
	}
	
	public bool Read()
	{
		// search for the next "<"
		if (idx > -1)
			idx = xmlString.IndexOf("<", idx);
		
		if (idx == -1)
			return false;
		
		idx++;
		int end = IndexOf('>', idx);
		int space = IndexOf(' ', idx);
		// The name stops at the first space or '>', so "<item id=1>" yields "item".
		if (space == -1 || end < space) space = end;
		
		if (end == -1)
			return false;
		
		tagName = xmlString.Substring(idx, space - idx);
		
		idx = end;
		if (tagName.StartsWith("/"))
		{
			isOpeningTag = false;
			tagName = tagName.Remove(0,1);
		}
		else
			isOpeningTag = true;
		
		if (isOpeningTag)
		{
			// read content
			int end2 = xmlString.IndexOf("<", idx);
			
			if (end2 == -1)
				return false;
			
			content = xmlString.Substring(idx + 1, end2 - idx - 1);
			content = content.Trim();
		}
		return true;
	}

	/// <summary>
	/// Returns false at the closing tag named endingTag, so a reading loop ends with that element.
	/// </summary>
	public bool Read(string endingTag)
	{
		bool success = Read();
		
		if (tagName == endingTag && !isOpeningTag) 
		{
			success = false;
		}
		
		return success;
	}
	
}
