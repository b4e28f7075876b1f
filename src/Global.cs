/// <summary>
/// Shared slot for the Settings instance assigned in Settings.Start.
/// </summary>
public static class Global{
	
	public static Settings settings;
}
