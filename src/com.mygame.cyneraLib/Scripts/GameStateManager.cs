/// <summary>
/// Static store for the selected motorcycle index; the tests set it before motorcycle unlocks.
/// </summary>
public class GameStateManager {
	public static int selectedMotorIndex;
}
