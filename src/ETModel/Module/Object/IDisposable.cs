/*
 * Declares a Dispose method in ETHotfix, distinct from System.IDisposable.
 */
namespace ETHotfix
{
	public interface IDisposable
	{
		void Dispose();
    }
}
