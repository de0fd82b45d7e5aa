/*
 * Exception carrying a caller-supplied message for a file-type mismatch.
 */
using System;

namespace MpgCustom.CustomException {
	public class FileTypeNotMatchException: ApplicationException {

		public FileTypeNotMatchException(string msg) : base(msg) {

		}
	}
}
