/*
 * Request messages add a read-write RpcId, a property IResponse also declares.
 */
namespace ETHotfix
{

	public interface IRequest: IMessage
	{
        int RpcId { get; set; }
    }
}
