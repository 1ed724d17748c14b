/*
 * Response messages carry a settable error code, message text and RpcId.
 */
namespace ETHotfix
{

	public interface IResponse: IMessage
	{
	    int Error { get; set; }
        string Message { get; set; }
        int RpcId { get; set; }
    }
}
