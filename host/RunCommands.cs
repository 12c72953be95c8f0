// The run's physics commands (hit, coin, megacoin, powerup, letter): what the engine's physics
// would deliver to the player's trigger.
namespace Host
{
	public static class RunCommands
	{
		public static void Register(GameHost host)
		{
		}
	}
}
