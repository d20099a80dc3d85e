/*
 * Error callback receiving the caller's completion parameters and the exception.
 */
using System;

namespace NorvoNo.Glider
{
	public delegate void ErrorHandlerDelegate<TParameters>(
		TParameters parameters,
		Exception error
	);
}
