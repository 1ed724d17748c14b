/*
 * Declares the challenge-monster config row and its ClientH-tagged category. Each row pairs combat
 * stats with Duration, CD and drop settings.
 */
using ETModel;

namespace ETHotfix
{
    [Config((int)(AppType.ClientH))]
    public class ChallengeMonsterConfigCategory : ACategory<ChallengeMonsterConfig>
    {
    }
    public class ChallengeMonsterConfig: IConfig
    {
		public int Id { get;set; }
		public string MonsterName;
		public int Level;
		public int Damage;
		public int Defence;
		public int HP;
		public int Duration;
		public int CD;
		public int DropRate;
		public int DropCount;
    }
}
