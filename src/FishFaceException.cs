using System ;

namespace FishFace40
{
	/// <summary>
	/// A typed ApplicationException to allow for catching specific exception types.
	/// </summary>
	public class FishFaceException
		:System.ApplicationException
	{
		public FishFaceException()
		{
		}

		public FishFaceException( string message )
			:base( message )
		{
		}

		/// <summary>
		/// Wraps a lower-level failure, keeping the cause reachable through InnerException.
		/// </summary>
		public FishFaceException( string message,Exception inner )
			:base( message, inner )
		{
		}
	}
}
