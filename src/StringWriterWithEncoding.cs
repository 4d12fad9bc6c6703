/*
 * Provides a StringWriter that reports a chosen text encoding, UTF-8 unless a constructor supplies
 * another. An XmlWriter created over it takes this Encoding for its XML declaration, so the
 * request builders in XMLRequestResponsesParser emit a utf-8 declaration instead of StringWriter's
 * usual UTF-16.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;

/// <summary>
/// CLASE: StringWriter con codificación configurable (UTF-8 por defecto).
/// </summary>
public class StringWriterWithEncoding : StringWriter
{
	private readonly Encoding _encoding = Encoding.UTF8;
	
	public StringWriterWithEncoding() : base() {}
	public StringWriterWithEncoding(IFormatProvider formatProvider) : base (formatProvider) {}
	public StringWriterWithEncoding(StringBuilder sb) : base (sb) {}
	public StringWriterWithEncoding(StringBuilder sb, IFormatProvider formatProvider) : base (sb, formatProvider) {}
	public StringWriterWithEncoding(Encoding encoding) : base()
	{
		this._encoding = encoding;
	}
	public StringWriterWithEncoding(IFormatProvider formatProvider, Encoding encoding) : base (formatProvider)
	{
		this._encoding = encoding;
	}
	public StringWriterWithEncoding(StringBuilder sb, Encoding encoding) : base (sb)
	{
		this._encoding = encoding;
	}
	public StringWriterWithEncoding(StringBuilder sb, IFormatProvider formatProvider, Encoding encoding) : base (sb, formatProvider)
	{
		this._encoding = encoding;
	}
	
	public override Encoding Encoding
	{
		get
		{
			// A null encoding passed to a constructor falls back to the base StringWriter
			// encoding.
			return this._encoding == null ? base.Encoding : this._encoding;
		}
	}
}
