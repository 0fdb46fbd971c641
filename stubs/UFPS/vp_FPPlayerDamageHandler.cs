// Stand-in for UFPS, the first-person player kit that no registry serves: the player's damage
// handler with the one member the game sets. Moving, shooting and dying are UFPS's and not rebuilt.
using UnityEngine;

public class vp_FPPlayerDamageHandler : MonoBehaviour
{
	public float MaxHealth = 10f;
}
