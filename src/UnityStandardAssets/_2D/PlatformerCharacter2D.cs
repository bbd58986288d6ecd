/*
 * Controls a 2D platformer character through its Chronos Timeline. Move sets horizontal velocity
 * on the timeline's rigidbody, tracks facing and applies jump force. FixedUpdate refreshes the
 * grounded flag with an overlap circle and feeds the animator, so Move uses the grounded state
 * from the last physics step. Update mirrors the scale from sost, which Move sets when the
 * character turns. Trigger callbacks parent the character to "platf" platforms, and on hazard tags
 * they slow the "Group B" clock, pause "vnevremeni" and set RB, which FixedUpdate turns into a
 * kinematic body with the death camera and arrow shown.
 */
using System;
using UnityEngine;


using Chronos;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityStandardAssets._2D
{
	public class PlatformerCharacter2D : MonoBehaviour {
		[SerializeField] float m_MaxSpeed = 10f;
		[SerializeField] float m_JumpForce = 400f;
		[Range(0, 1)] [SerializeField] float m_CrouchSpeed = .36f;
		[SerializeField] bool m_AirControl = false;
		[SerializeField] LayerMask m_WhatIsGround;
		public bool m_FacingRight = true;
		private Transform m_GroundCheck;
		const float k_GroundedRadius = .2f;
		private bool m_Grounded;
		private Transform m_CeilingCheck;
		const float k_CeilingRadius = .01f;
		public Animator m_Anim;
		private Rigidbody2D m_Rigidbody2D;
		public GameObject Contener;
		public bool sost;
		public Transform parant;
		public bool keysost;
		public GameObject key;
		public bool RB;
		public GameObject jumpmusic;
		public GameObject dethcamera;
		public GameObject detharrow;

		private void Awake ()
		{
			m_GroundCheck = transform.Find("GroundCheck");
			m_CeilingCheck = transform.Find("CeilingCheck");
			// The Animator is read from Contener, not from this object, so Contener must be
			// assigned in the inspector before Awake runs.
			m_Anim = Contener.GetComponent<Animator>();
			m_Rigidbody2D = GetComponent<Rigidbody2D>();
		}
		void Update()
		{	
			if (sost)
			{
				// Scale is hard-set to -1 or 1 every frame, so any other scale given to this
				// object is overwritten.
				gameObject.transform.localScale = new Vector3(-1, 1, 1); 
			}
			if (!sost)
			{
				gameObject.transform.localScale = Vector3.one; 
			}




		}
		private void FixedUpdate()
		{
			Timeline timeline = GetComponent<Timeline>();
			m_Grounded = false;



			
			// keysost is reassigned for each child, so only the last child counts: with children
			// [key, other] it ends false.
			foreach (Transform child in transform)
				if (child.tag == "key")
				{
					keysost = true;
				}
				else
				{
				keysost = false;
				}
			// RB is never cleared here, so while it stays true every physics step re-applies the
			// kinematic body and keeps the death objects active.
			if (RB  == true)
			{
				timeline.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				detharrow.SetActive(true);
				dethcamera.SetActive(true);
			}
			if (RB == false)
			{
				detharrow.SetActive(false);
				dethcamera.SetActive(false);
				// Gravity is reset to 1 on every step, overriding any other gravity scale.
				timeline.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				timeline.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
			}
			
			// Прогоним все коллайдеры и если это не наш  
			// объект выставим значение m_Grounded на true.

			Collider2D[] colliders = Physics2D.OverlapCircleAll(m_GroundCheck.position, k_GroundedRadius, m_WhatIsGround);
			// The character's own collider is skipped, so it cannot ground itself if it sits on a
			// ground layer.
			for (int i = 0; i < colliders.Length; i++)
			{
				if (colliders[i].gameObject != gameObject)
					m_Grounded = true;
			}
			m_Anim.SetBool("Ground", m_Grounded);
			m_Anim.SetFloat("vSpeed", timeline.rigidbody2D.velocity.y);
		}

		public void Move(float move, bool crouch, bool jump)
		{


			Timeline timeline = GetComponent<Timeline>();
			





			//Спуск/подъём анимации, если нет земли, или переключения на управление в воздухе.
			if (m_Grounded || m_AirControl)
			{
				// Уменьшенная скорость при приседании.
				move = (crouch ? move * m_CrouchSpeed : move);
				// Crouching scales input first: move 1 while crouching gives Speed 0.36 and
				// velocity 3.6 with the default max speed.
				m_Anim.SetFloat("Speed", Mathf.Abs(move));

				// Передвижение по силе.
				timeline.rigidbody2D.velocity = new Vector2(move * m_MaxSpeed, timeline.rigidbody2D.velocity.y);

			}

			// Если вводится налево, а мы смотрим в право.
			if (move < 0 && m_FacingRight)
			{
				// ... разворачиваемся.
				Flip();
				// Flip only toggles the flag. The visible mirror comes from sost in Update, which
				// is true after turning left.
				sost = true;
			}
			// Иначе если вводится направо, а мы смотрим налево...
			if (move > 0 && !m_FacingRight)
			{
				// ... разворачиваемся.
				Flip();
				sost = false;
			}
			// Clearing m_Grounded and the animator flag stops a second jump from being applied
			// before the next FixedUpdate.
			if (m_Grounded && jump && m_Anim.GetBool("Ground"))
			{
				// Добавим силу, чтобы заставить игрока прыгнуть.
				m_Grounded = false;
                m_Anim.SetBool("Ground", false);
				// ForceMode2D.Force scales the 400 by the physics time step instead of applying it
				// as an instant impulse.
				timeline.rigidbody2D.AddForce(new Vector2(0f, m_JumpForce), ForceMode2D.Force);
				jumpmusic.SetActive(true);
			}
			// Jump music plays whenever the character is airborne, including falls without a jump,
			// and stops on landing.
			if (m_Grounded == false)
			{
				jumpmusic.SetActive(true);
			}
			else
			{
				jumpmusic.SetActive(false);
			}


		}

		private void Flip()
		{
			// Переключим значений m_FacingRight (на обратное флаг).
			m_FacingRight = !m_FacingRight;

		}

		void OnTriggerEnter2D (Collider2D col)
		{
			if ( col.tag == "platf" )
			{
				parant = col.transform;
				// Parenting makes the character ride a moving platform until OnTriggerExit2D
				// detaches it.
				transform.parent = parant.transform;
			}
			if (col.tag == "hand")
			{
				var mainClock = Timekeeper.instance.Clock("Group B");
				// Group B time drops to 0.0001 of normal within 0.01 seconds, and the vnevremeni
				// clock is paused until a rewind starts it again.
				mainClock.LerpTimeScale(0.0001f, 0.01f);
				var vnevremeniClock = Timekeeper.instance.Clock("vnevremeni");
				vnevremeniClock.paused = true;
				RB = true;
			}
			// Reacts the same way as "hand".
			if (col.tag == "destroy pers")
            {
				var mainClock = Timekeeper.instance.Clock("Group B");
				mainClock.LerpTimeScale(0.0001f, 0.01f);
				var vnevremeniClock = Timekeeper.instance.Clock("vnevremeni");
				vnevremeniClock.paused = true;
				RB = true;
			}
			if (col.tag == "vragVne")
			{
				var mainClock = Timekeeper.instance.Clock("Group B");
				mainClock.LerpTimeScale(0.0001f, 0.01f);
				var vnevremeniClock = Timekeeper.instance.Clock("vnevremeni");
				vnevremeniClock.paused = true;
				RB = true;
			}
			if (col.tag == "key")
            {
                
            }


		}
		void OnTriggerStay2D (Collider2D col)
		{
			if (col.tag == "key")
            {
				
			}
		}
		void OnTriggerExit2D (Collider2D col)
		{
			
			if (col.tag == "platf")
			{
                // The parent is cleared whichever platform is left, so leaving one of two
                // overlapping platforms also detaches from the other.
                transform.parent = null;
			}
			if (col.tag == "key")
			{

			}
			if (col.tag == "hand")
			{
			}
			if (col.tag == "destroy pers")
			{
			}
			if (col.tag == "vragVne")
			{
			}
		}
	}
}
