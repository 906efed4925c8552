/*
 * Moves a Rigidbody character from keys and axes and sets the Animator integer PlayerAnimState.
 * Non-looping states block input until they finish, space and b start one-off states, and arrows
 * turn and push the body.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	Animator animator;					// アニメーションパラメータを参照するための変数
		Rigidbody physicsBody;
		public float movespeed;
	
	// Use this for initialization
	void Start () {
		//animatorを取得
		animator = GetComponent<Animator>();
		//Animatorコントローラーのパラメータ"PlayerAnimState"に0を設定
		animator.SetInteger("PlayerAnimState",0);
		
		physicsBody = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		bool left, right, up, down;
		//上段から"ステートマシーン",レイヤー
		AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
		// A non-looping state is an attack or special animation, so input is ignored until it
		// finishes.
		//アニメの終了を確認
		if(!state.loop){
			// A normalizedTime above 1.0 means the clip has played through once, and state 0 is
			// set only when no transition is running.
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0 && !animator.IsInTransition(0)){
				animator.SetInteger("PlayerAnimState",0);
			}
		}else{
		//キー入力で遷移
			if(Input.GetKeyDown("space")){
				// Random.value lies in [0,1], so space picks state 3 or 4 with about even odds.
				if(Random.value < 0.5){
					animator.SetInteger("PlayerAnimState",3);
				}else{
					animator.SetInteger("PlayerAnimState",4);
				}
			}else if(Input.GetKeyDown("b")){
				animator.SetInteger("PlayerAnimState",5);
			}else{
				left = Input.GetKey(KeyCode.LeftArrow)  || Input.GetAxis("Horizontal") < 0;
				right = Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("Horizontal") > 0;
				up = Input.GetKey(KeyCode.UpArrow)   || Input.GetAxis("Vertical") > 0;
				down = Input.GetKey(KeyCode.DownArrow)  || Input.GetAxis("Vertical") < 0;
				
				Vector3 move = new Vector3();
				
				if (up){
					move.z += 1;
				}
				if (down) {
					move.z -= 1;
				}
				
				// Only z is ever set, so move is (0,0,1), (0,0,-1) or zero, and up and down held
				// together cancel to zero.
				move.Normalize();
				
				//移動しているかを確認
				if (move.magnitude > 0f) {
					animator.SetInteger("PlayerAnimState",1);
				} else {
					animator.SetInteger("PlayerAnimState",0);
				}
				
				//進行方向を向く
				float rotSpeed = 0;
				if (left){
					rotSpeed -= 1;
				}
				if(right){
					rotSpeed += 1;
				}
				// Left and right turn one degree about y per Update, so the turn rate follows the
				// frame rate.
				transform.Rotate(new Vector3(0, rotSpeed, 0));
				//進行方向に動く
				move = transform.rotation * move;
				
				Vector3 _pos = new Vector3 (0, -0.175f, 0);
				// The force acts 0.175 below the transform position, in the world direction from
				// the rotation above, scaled by movespeed.
				physicsBody.AddForceAtPosition (movespeed * move, transform.position + _pos);
				
				
				}
			}
		}
}
