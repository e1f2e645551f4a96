/*
 * Declares a marker attribute with no members and an exception for malformed CSV input, which can
 * wrap an inner cause.
 */
using System;

namespace Csv.Serialization
{
    public class CsvIgnoreAttribute : Attribute { }
	public class InvalidCsvFormatException : Exception
	{
	    public InvalidCsvFormatException(string message)
	        : base(message)
	    { }
	    public InvalidCsvFormatException(string message, Exception ex)
	        : base(message, ex)
	    { }
	}
}
