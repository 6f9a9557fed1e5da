// Stand-in for the Unity engine (not the engine itself): the physics and particle components only
// hold what the scripts set. There is no solver: the host moves objects and sends contacts as
// messages.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float drag;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public bool isTrigger;
	}

	public class MeshCollider : Collider
	{
	}

	/// <summary>
	/// A contact, as the host reports it to OnCollisionEnter.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
