/*
 * Ties the program's messages to Google.Protobuf's IMessage, adding no members.
 */
namespace ETHotfix
{
	public interface IMessage: Google.Protobuf.IMessage
	{
	}
}
