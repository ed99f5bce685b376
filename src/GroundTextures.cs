/// <summary>
/// Number of the ground texture the menus load ("Textures/g" + TexturesNumber).
/// </summary>
public static class GroundTextures
{
	public static int TexturesNumber = 1;
}
