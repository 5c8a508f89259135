// Stand-in for the game engine's Material texture slot (Material.mainTexture), which the game's
// ScreenShotManager sets to show the captured picture in its preview. Nothing draws it here.
namespace UnityEngine
{
	public partial class Material
	{
		public Texture2D mainTexture;
	}
}
