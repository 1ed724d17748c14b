/*
 * Marker interfaces that group location-routed actor messages, requests and responses.
 */
namespace ETHotfix
{
	public interface IActorLocationMessage: IActorRequest
	{
	}

	public interface IActorLocationRequest: IActorRequest
	{
	}

	public interface IActorLocationResponse: IActorResponse
	{
	}
}
