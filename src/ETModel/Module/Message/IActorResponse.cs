/*
 * A marker interface for actor responses, layered on the general response interface.
 */
namespace ETHotfix
{
	public interface IActorResponse: IResponse
	{
	}
}
