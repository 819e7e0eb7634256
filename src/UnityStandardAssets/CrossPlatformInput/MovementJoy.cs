/*
 * Drives a Rigidbody2D's velocity each frame from horizontal and vertical input scaled by speed.
 * With useAxisInput false it reads raw cross-platform axes and zeroes velocity when both are idle;
 * otherwise it reads Input axes and has no idle reset.
 */
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public class MovementJoy : MonoBehaviour
	{
		public Joystick joystick;			
		public bool useAxisInput = false;

        private float h;
        private float v;        
        private Vector2 mouseInput;        
        public float speed = 5.0f;        

		void Update()
        {
            if (!useAxisInput)
            {
                h = CrossPlatformInputManager.GetAxisRaw("Horizontal");
                v = CrossPlatformInputManager.GetAxisRaw("Vertical");

                // Example: h = -1 with speed 5 sets x velocity to -5 and keeps the current y.
                if (Mathf.Abs(h) > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(h * speed, GetComponent<Rigidbody2D>().velocity.y);                    
                }

                if (Mathf.Abs(v) > 0)
                {
                    // Runs after the horizontal step, so it keeps the x just written.
                    GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, v * speed);                    
                }
                // Both axes must be zero to stop; one idle axis keeps its last velocity component.
                if(Mathf.Abs(v) == 0 && Mathf.Abs(h) == 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);                    
                }
            }
            else
            {
                h = Input.GetAxis("Horizontal");
                v = Input.GetAxis("Vertical");

                // With no zeroing branch here, the body keeps its last velocity once input reaches
                // zero.
                if (Mathf.Abs(h) > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(h * speed, GetComponent<Rigidbody2D>().velocity.y);                    
                }

                if (Mathf.Abs(v) > 0)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, v * speed);                    
                }
            }
		}
	}
}
