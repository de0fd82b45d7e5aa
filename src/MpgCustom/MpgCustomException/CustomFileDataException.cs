/*
 * Exception type that holds only a message, passed straight to ApplicationException.
 */
using System;

namespace MpgCustom.CustomException
{
	public class CustomFileDataException : ApplicationException
	{
		public CustomFileDataException( string msg )
			: base( msg )
		{
		}
	}
}
