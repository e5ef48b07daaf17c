// Stand-in for the FirstPersonController of Unity's Standard Assets: src/ only turns it on, off, or destroys it.
namespace UnityStandardAssets.Characters.FirstPerson {
	public class FirstPersonController : UnityEngine.MonoBehaviour {}
}
