/*
 * Exception for an invalid TeamWorks link, with a default message and the standard constructor and
 * GetObjectData needed to serialize it.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.Desktop.Studio.Common
{

[Serializable]
public class InvalidLinkException : ApplicationException
{
	public InvalidLinkException()
		: this("Invalid TeamWorks link.")
	{
	}

	public InvalidLinkException(string msg)
		: base(msg)
	{
	}

	/// <summary>
	/// Deserialization constructor; there are no extra fields to restore.
	/// </summary>
	public InvalidLinkException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	public override void GetObjectData(SerializationInfo info, StreamingContext context) 
	{
		base.GetObjectData(info, context);
	}
}

}
