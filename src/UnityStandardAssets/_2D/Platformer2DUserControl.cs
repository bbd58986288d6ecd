using UnityEngine;
using CnControls;

namespace UnityStandardAssets._2D
{
	/// <summary>
	/// The player's control: hands the "Horizontal" axis, "Crouch" held and "Jump" pressed to the
	/// character on the same object each physics step.
	/// </summary>
	public class Platformer2DUserControl : MonoBehaviour
	{
		private PlatformerCharacter2D m_Character;

		private void Awake()
		{
			m_Character = GetComponent<PlatformerCharacter2D>();
		}

		private void FixedUpdate()
		{
			float h = CnInputManager.GetAxis("Horizontal");
			bool crouch = CnInputManager.GetButton("Crouch");
			m_Character.Move(h, crouch, CnInputManager.GetButtonDown("Jump"));
		}
	}
}
