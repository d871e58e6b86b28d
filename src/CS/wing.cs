/*
 * Flies the player's wingsuit on each physics step for objects tagged "Player". Each step it sinks
 * by speed, sets velocity along the facing direction, and pitches and rolls from the axes with
 * limits on climb and dive. Banking feeds back into yaw and levels the roll. Two quick releases of
 * up or down within 0.2 seconds start a flip. The buffer, teclaBuffer and manobra fields carry
 * that state between steps, and manobra keeps the flip from being overridden until the wingsuit
 * clip stops. Animation names go to every peer by RPC. A collision replaces the flyer with a
 * launched dead prefab exactly once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class wing : MonoBehaviour
{
    public Animation wingsuitani;
    public float speed;
    public float ForwardSpeed;
    public float buffer;
    public bool manobra;
    public string teclaBuffer;
    public Transform dead;
    private bool isDead;
    public bool isMultiplayer;

    public wing()
    {
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        this.buffer = Time.time;
        this.manobra = false;
    }

    public virtual void FixedUpdate()
    {
        // Moves only in single-player, or once the static locked flag, true at start, has been
        // cleared.
        if (this.transform.tag == "Player" && (!locked || !this.isMultiplayer))
        {
            // Sinks directly by speed per physics step, 30 units a second at 0.6 with the default
            // 0.02-second step.
            float num = this.transform.position.y - this.speed;
            Vector3 position = this.transform.position;
            position.y = num;
            this.transform.position = position;
            this.rigidbody.velocity = this.transform.forward * this.ForwardSpeed;
            // Halving the axes makes full input turn half a degree per step.
            float axis = Input.GetAxis("Vertical") / 2f;
            // A positive X rotation pitches the nose down. Negative input is blocked once the nose
            // points above 0.2, and positive input once it points below -0.8, capping both climb
            // and dive.
            if (this.transform.forward.y > 0.2f && axis < 0f)
            {
                axis = 0f;
            }
            if (this.transform.forward.y < -0.8f && axis > 0f)
            {
                axis = 0f;
            }
            // Roll is the negated horizontal axis, so left input gives positive z.
            Vector3 vector = new Vector3(axis, 0f, -(Input.GetAxis("Horizontal") / 2f));
            this.transform.Rotate(vector);
            // When banked, right.y is nonzero. Rotating yaw and roll by its negative turns toward
            // the lowered wing and eases back to level: at right.y 0.3 it turns -0.3 degrees on
            // each axis per step.
            this.transform.Rotate(0f, -this.transform.right.y, -this.transform.right.y);
            // A matching second release inside the open window starts the flip. It is tested
            // before recording, so the first release only opens the window.
            if (Input.GetKeyUp("down") && !(this.buffer <= Time.time) && !(this.teclaBuffer != "down") && !this.manobra)
            {
                this.networkView.RPC("PlayerAni", RPCMode.All, "BackFlipP");
                this.manobra = true;
                this.teclaBuffer = string.Empty;
            }
            if (Input.GetKeyUp("up") && !(this.buffer <= Time.time) && !(this.teclaBuffer != "up") && !this.manobra)
            {
                this.networkView.RPC("PlayerAni", RPCMode.All, "FrontFlip");
                this.manobra = true;
                this.teclaBuffer = string.Empty;
            }
            if (!this.wingsuitani.isPlaying)
            {
                this.manobra = false;
            }
            // Opens a new 0.2-second window only when the last one has expired.
            if (!(this.buffer >= Time.time))
            {
                if (Input.GetKeyUp("down"))
                {
                    this.teclaBuffer = "down";
                    this.buffer = Time.time + 0.2f;
                }
                if (Input.GetKeyUp("up"))
                {
                    this.teclaBuffer = "up";
                    this.buffer = Time.time + 0.2f;
                }
            }
            // No forward input gives a slow sink of 0.6 and a forward speed of 40; pushing forward
            // sets the sink to 1.
            if (!(Input.GetAxis("Vertical") > 0f))
            {
                speed = 0.6f;
                ForwardSpeed = 40f;
                if (!this.manobra)
                {
                    this.networkView.RPC("PlayerAni", RPCMode.All, "idle");
                }
            }
            else
            {
                speed = 1f;
                if (ForwardSpeed < 4f)
                {
                    ForwardSpeed += 0.1f;
                }
                if (!this.manobra)
                {
                    this.networkView.RPC("PlayerAni", RPCMode.All, "down");
                }
            }
            // Bank animations follow the roll input's sign and are suppressed during a flip, like
            // the other animations.
            if (vector.z > 0f && !this.manobra)
            {
                this.networkView.RPC("PlayerAni", RPCMode.All, "left");
            }
            if (vector.z < 0f && !this.manobra)
            {
                this.networkView.RPC("PlayerAni", RPCMode.All, "right");
            }
        }
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        // Destroy only takes effect at frame end, so this flag stops repeated contacts from
        // spawning several bodies.
        if (!this.isDead)
        {
            if (!this.isMultiplayer)
            {
                Transform myClone = (Transform)UnityEngine.Object.Instantiate(dead, this.transform.position, this.transform.rotation);
                myClone.rigidbody.velocity = myClone.transform.forward * 100f;
                myClone.tag = "Player";
                UnityEngine.Object.Destroy(this.gameObject);
            }
            else
            {
                // Network instantiate and destroy in group 0 so all peers see the swap.
                Transform myClone = (Transform)Network.Instantiate(dead, this.transform.position, this.transform.rotation, 0);
                myClone.rigidbody.velocity = myClone.transform.forward * 100f;
                myClone.tag = "Player";
                Network.Destroy(this.gameObject);
            }
            this.isDead = true;
        }
    }

    [RPC]
    public virtual void PlayerAni(string ani)
    {
        // Crossfades on the first child's Animation, so the flyer needs at least one child.
        // RPCMode.All also runs this locally.
        Transform child = this.transform.GetChild(0);
        child.animation.CrossFade(ani);
    }

    [NonSerialized]
    public static bool locked = true;
}
