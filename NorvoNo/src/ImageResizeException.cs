/*
 * Exception with only a message, thrown when repeated downscaling cannot bring an image under its
 * byte limit.
 */
using System;

namespace NorvoNo
{
	public class ImageResizeException : Exception
	{
		public ImageResizeException(String message) : base(message)
		{
		}
	}
}
