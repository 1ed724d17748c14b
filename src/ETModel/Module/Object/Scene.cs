namespace ETHotfix
{
	public sealed class Scene : Entity
	{
		public string Name { get; set; }
	}
}
