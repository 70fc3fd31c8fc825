/*
 * Moves the object along a chain of waypoints each frame, and starts, stops and pitches an engine
 * sound from the shared GameManager speed, pause, game-over and music state. The totalTurns string
 * picks one junction layout. Within that layout, the GameManager turn flags that are already true
 * choose which waypoint array to steer toward, so the branch in use changes only when other code
 * sets those flags. Every array is read with the single index currentPoint, which advances once
 * the object is within reachDistance of the current waypoint. Movement is skipped on any frame
 * where GameManager.isGameOver is true, but the sound logic runs first so the sound is still
 * stopped on that frame.
 */
using UnityEngine;

public class TrainScript : MonoBehaviour 
{
	/// <summary>
	/// Its pitch is rewritten every frame from speed, and this class starts and stops the clip, so
	/// any pitch set on the source is overwritten.
	/// </summary>
	public AudioSource trainSound;

	/// <summary>
	/// Layout key compared in Update with exact, case-sensitive string Equals. A value that matches
	/// none of the nine keys leaves the object unmoved, and a null value throws on the first frame
	/// that is not game over.
	/// </summary>
	public string totalTurns;

	/// <summary>
	/// Route used once every junction flag of a layout is set, and the only route for the "100"
	/// layout. Its Length is the only bound checked before indexing, so each branch array a layout
	/// uses needs at least as many entries as this one.
	/// </summary>
	public Transform[] path;
	/// <summary>
	/// Branch arrays are aligned by index with path. When a flag flips, the object heads for the
	/// element at the same currentPoint in the newly chosen array rather than starting that array
	/// from its first entry.
	/// </summary>
	public Transform[] firstRightPath;
	public Transform[] firstLeftPath;

	public Transform[] secondRightPath;
	public Transform[] secondLeftPath;

	public Transform[] thirdRightPath;

	public Transform[] fourthRightPath;

	/// <summary>
	/// Shared position in whichever array is active. This class only increments it and never
	/// rewinds it.
	/// </summary>
	private int currentPoint=0;
	/// <summary>
	/// Arrival radius in world units, compared with the distance to the current waypoint.
	/// </summary>
	private float reachDistance;
	/// <summary>
	/// Remembers that Play was already called, so the start branch does not restart the clip on
	/// every frame while the train runs.
	/// </summary>
	private bool isSoundOn=false;



	// Use this for initialization
	public TrainScript ()
	{
		// reachDistance has no field initialiser, so its 1-unit arrival radius is set only here.
		// The other two assignments repeat their initialisers.
		reachDistance = 1f;
		isSoundOn = false;
		currentPoint = 0;
	}

	/// <summary>
	/// Runs once per frame. It first syncs the sound with game state, then, unless the game is
	/// over, moves one step toward the current waypoint of the layout selected by totalTurns.
	/// </summary>
	void Update()
	{
		// Pitch scales linearly with speed: speed 150 gives pitch 1, speed 75 gives 0.5, and speed
		// 0 gives 0.
		trainSound.pitch = GameManager.speed / 150f;



		// Starts the sound once, when speed is at least 1 with music enabled and the game neither
		// paused nor over. isSoundOn blocks repeated Play calls on later frames.
		if ((GameManager.speed >= 1 && !isSoundOn && GameManager.isMusicOnOff() && !GameManager.isGamePause && !GameManager.isGameOver)) {

			isSoundOn = true;
			trainSound.Play ();

		} else if ((GameManager.speed == 0 && isSoundOn && GameManager.isMusicOnOff() || GameManager.isGamePause || GameManager.isGameOver)) {
			// Because && binds tighter than ||, this branch runs on every frame the game is paused
			// or over, whatever the speed or isSoundOn. The stop at speed 0 applies only while the
			// sound is on and music is enabled.
			isSoundOn = false;
			trainSound.Stop ();

		}

		// Placed after the sound handling, so a game over still stops the sound on this frame
		// while all movement is skipped.
		if (GameManager.isGameOver) {
			return;
		}


		// Two junctions: firstRightPath until isFirstRightTurn is set, then firstLeftPath until
		// isFirstLeftTurn is set, then path.
		if (totalTurns.Equals ("1R2L")) 
		{
			// Starts at 0, so if no branch below runs, the arrival check still passes and
			// currentPoint moves on without the object moving.
			float distance = 0.0f;

			// This guard bounds currentPoint by path alone, even when the chosen array is a
			// different one.
			if (currentPoint < path.Length) {
				if (!GameManager.isFirstRightTurn && !GameManager.isFirstLeftTurn) {

					// Distance is taken before the move, so the arrival check sees the position
					// from before this frame's step. The index therefore advances one frame after
					// the object comes within reachDistance.
					distance = Vector3.Distance (firstRightPath [currentPoint].position, this.gameObject.transform.position);
					// The step is deltaTime times 75 percent of speed, and MoveTowards never
					// overshoots the target. At speed 40 and a 0.02 s frame the step is 40 × 0.75
					// × 0.02 = 0.6 units.
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					// LookAt sets the rotation at once, so the heading snaps to the new waypoint
					// whenever the index or the branch changes.
					this.gameObject.transform.LookAt (firstRightPath [currentPoint].transform);
				} else if (GameManager.isFirstRightTurn && !GameManager.isFirstLeftTurn) {
					distance = Vector3.Distance (firstLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstLeftPath [currentPoint].transform);
				} else if (GameManager.isFirstRightTurn && GameManager.isFirstLeftTurn) {
					distance = Vector3.Distance (path [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, path [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (path [currentPoint].transform);
				}
			}

			// This check sits outside the bounds guard. After the last waypoint, distance stays 0,
			// so currentPoint keeps rising every frame while movement is skipped.
			if (distance <= reachDistance) {
				currentPoint++;

			 }
		}	else if (totalTurns.Equals ("1R2L3R4L")) {
			// Four junctions in the order first right, first left, second right, second left. Each
			// selects the next array until its flag is set, and path follows the last one.
			float distance = 0.0f;
			if (currentPoint < path.Length) {
				// Each condition spells out all four flags. A flag set out of order matches no
				// branch, so distance stays 0 and currentPoint still advances without the object
				// moving.
				if (!GameManager.isFirstRightTurn && !GameManager.isFirstLeftTurn && !GameManager.isSecondRightTurn && !GameManager.isSecondLeftTurn) {

					distance = Vector3.Distance (firstRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstRightPath [currentPoint].transform);

				} else if (GameManager.isFirstRightTurn && !GameManager.isFirstLeftTurn && !GameManager.isSecondRightTurn && !GameManager.isSecondLeftTurn) {
					distance = Vector3.Distance (firstLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstLeftPath [currentPoint].transform);
				} else if (GameManager.isFirstRightTurn && GameManager.isFirstLeftTurn && !GameManager.isSecondRightTurn && !GameManager.isSecondLeftTurn) {
					distance = Vector3.Distance (secondRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, secondRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (secondRightPath [currentPoint].transform);
				} else if (GameManager.isFirstRightTurn && GameManager.isFirstLeftTurn && GameManager.isSecondRightTurn && !GameManager.isSecondLeftTurn) {
					distance = Vector3.Distance (secondLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, secondLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (secondLeftPath [currentPoint].transform);
				} else if (GameManager.isFirstRightTurn && GameManager.isFirstLeftTurn && GameManager.isSecondRightTurn && GameManager.isSecondLeftTurn)  {

					distance = Vector3.Distance (path [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, path [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (path [currentPoint].transform);
				}

				// Here the arrival check is inside the guard, so currentPoint stops at
				// path.Length.
				if (distance <= reachDistance) {
					currentPoint++;

				}	
			}
		} else if (totalTurns.Equals ("100")) {
			// Route with no junctions: the turn flags are not read and only path is followed.
			float distance = 0.0f;

			if (currentPoint < path.Length) {

			distance = Vector3.Distance (path [currentPoint].position, this.gameObject.transform.position);
			this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, path [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
			this.gameObject.transform.LookAt (path [currentPoint].transform);

			if (distance <= reachDistance) {
				currentPoint++;

			}
			}

		} else if (totalTurns.Equals ("1R2R3R4R")) {
			float distance = 0.0f;
			if (currentPoint < path.Length) {
				// The four right junctions map to firstRightPath through fourthRightPath in order,
				// then path.
				if (!GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn && !GameManager.isThirdRightTurn && !GameManager.isFourthRightTurn) {

					distance = Vector3.Distance (firstRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstRightPath [currentPoint].transform);

				} else if (GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn && !GameManager.isThirdRightTurn && !GameManager.isFourthRightTurn) {
					// After isFirstRightTurn, the object follows secondRightPath from the same
					// index it had reached on firstRightPath.
					distance = Vector3.Distance (secondRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, secondRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (secondRightPath [currentPoint].transform);
				} else if (GameManager.isFirstRightTurn && GameManager.isSecondRightTurn && !GameManager.isThirdRightTurn && !GameManager.isFourthRightTurn) {

					distance = Vector3.Distance (thirdRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, thirdRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (thirdRightPath [currentPoint].transform);

				} else if (GameManager.isFirstRightTurn && GameManager.isSecondRightTurn && GameManager.isThirdRightTurn  && !GameManager.isFourthRightTurn) {

					distance = Vector3.Distance (fourthRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, fourthRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (fourthRightPath [currentPoint].transform);

				} else if (GameManager.isFirstRightTurn && GameManager.isSecondRightTurn && GameManager.isThirdRightTurn && GameManager.isFourthRightTurn)  {

					distance = Vector3.Distance (path [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, path [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (path [currentPoint].transform);
				}

				if (distance <= reachDistance) {
					currentPoint++;

				}
			}
		}
		else if (totalTurns.Equals ("1L2R3R")) {
			// Left junction first: firstLeftPath until isFirstLeftTurn is set, firstRightPath
			// until isFirstRightTurn, secondRightPath until isSecondRightTurn, then path.
			float distance = 0.0f;
			if (currentPoint < path.Length) {
				if (!GameManager.isFirstLeftTurn && !GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn) {

					distance = Vector3.Distance (firstLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstLeftPath [currentPoint].transform);

				} else if (GameManager.isFirstLeftTurn && !GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn) {
					distance = Vector3.Distance (firstRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstRightPath [currentPoint].transform);
				} else if ((GameManager.isFirstLeftTurn && GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn)) {

					distance = Vector3.Distance (secondRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, secondRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (secondRightPath [currentPoint].transform);

				} else if (GameManager.isFirstLeftTurn && GameManager.isFirstRightTurn && GameManager.isSecondRightTurn)  {

					distance = Vector3.Distance (path [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, path [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (path [currentPoint].transform);
				}
			}

			// Outside the guard, as in the two-junction layout. A flag combination no branch
			// covers, such as isFirstRightTurn set while isFirstLeftTurn is not, leaves the object
			// in place while currentPoint advances every frame.
			if (distance <= reachDistance) {
				currentPoint++;

			}
		}
		else if (totalTurns.Equals ("1R2L3R")) {
			// Same order as the two-junction layout plus a third step: after isFirstLeftTurn the
			// object follows secondRightPath until isSecondRightTurn is set, then path.
			float distance = 0.0f;
			if (currentPoint < path.Length) {
				if (!GameManager.isFirstRightTurn && !GameManager.isFirstLeftTurn && !GameManager.isSecondRightTurn) {

					distance = Vector3.Distance (firstRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstRightPath [currentPoint].transform);

				} else if (GameManager.isFirstRightTurn && !GameManager.isFirstLeftTurn && !GameManager.isSecondRightTurn) {
					distance = Vector3.Distance (firstLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstLeftPath [currentPoint].transform);
				} else if ((GameManager.isFirstRightTurn && GameManager.isFirstLeftTurn && !GameManager.isSecondRightTurn)) {

					distance = Vector3.Distance (secondRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, secondRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (secondRightPath [currentPoint].transform);

				} else if (GameManager.isFirstRightTurn && GameManager.isFirstLeftTurn && GameManager.isSecondRightTurn)  {

					distance = Vector3.Distance (path [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, path [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (path [currentPoint].transform);
				}

			}

			if (distance <= reachDistance) {
				currentPoint++;

			}
		}
		else if (totalTurns.Equals("1R2R3L4L5R"))
		{
			float distance = 0.0f;

			if (currentPoint < path.Length) {
				// Junction to flag mapping: 1R is isFirstRightTurn, 2R is isSecondRightTurn, 3L is
				// isFirstLeftTurn, 4L is isSecondLeftTurn, and 5R is isThirdRightTurn. Each branch
				// adds one more set flag in that order.
				if (!GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn && !GameManager.isFirstLeftTurn && !GameManager.isSecondLeftTurn && !GameManager.isThirdRightTurn) {

					distance = Vector3.Distance (firstRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstRightPath [currentPoint].transform);
				} else if (GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn && !GameManager.isFirstLeftTurn && !GameManager.isSecondLeftTurn && !GameManager.isThirdRightTurn) {
					distance = Vector3.Distance (secondRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, secondRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (secondRightPath [currentPoint].transform);
				} else if ((GameManager.isFirstRightTurn && GameManager.isSecondRightTurn && !GameManager.isFirstLeftTurn && !GameManager.isSecondLeftTurn && !GameManager.isThirdRightTurn)) {
					// The third junction is a left turn, so this step uses firstLeftPath even
					// though two right-turn arrays came before it.
					distance = Vector3.Distance (firstLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstLeftPath [currentPoint].transform);

				} else if ((GameManager.isFirstRightTurn && GameManager.isSecondRightTurn && GameManager.isFirstLeftTurn && !GameManager.isSecondLeftTurn && !GameManager.isThirdRightTurn)) {

					distance = Vector3.Distance (secondLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, secondLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (secondLeftPath [currentPoint].transform);
				} else if (GameManager.isFirstRightTurn && GameManager.isSecondRightTurn && GameManager.isFirstLeftTurn && GameManager.isSecondLeftTurn && !GameManager.isThirdRightTurn) {
					distance = Vector3.Distance (thirdRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, thirdRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (thirdRightPath [currentPoint].transform);

				} else if (GameManager.isFirstRightTurn && GameManager.isSecondRightTurn && GameManager.isFirstLeftTurn && GameManager.isSecondLeftTurn && GameManager.isThirdRightTurn) {

					distance = Vector3.Distance (path [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, path [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (path [currentPoint].transform);
				}
			}

			// Outside the guard, like the other layouts whose check follows the branch chain
			// directly.
			if (distance <= reachDistance) {
				currentPoint++;

			}
		} else if (totalTurns.Equals ("1L2R3R4R")) {
			// Left junction, then rights: firstLeftPath, firstRightPath, secondRightPath and
			// thirdRightPath in turn, then path once isThirdRightTurn is set. Every branch here
			// also requires isFourthRightTurn to be clear.
			float distance = 0.0f;
			if (currentPoint < path.Length) {
				if (!GameManager.isFirstLeftTurn && !GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn && !GameManager.isThirdRightTurn && !GameManager.isFourthRightTurn) {

					distance = Vector3.Distance (firstLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstLeftPath [currentPoint].transform);

				} else if (GameManager.isFirstLeftTurn && !GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn && !GameManager.isThirdRightTurn && !GameManager.isFourthRightTurn) {
					distance = Vector3.Distance (firstRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstRightPath [currentPoint].transform);
				} else if ((GameManager.isFirstLeftTurn && GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn && !GameManager.isThirdRightTurn && !GameManager.isFourthRightTurn)) {

					distance = Vector3.Distance (secondRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, secondRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (secondRightPath [currentPoint].transform);

				} else if ((GameManager.isFirstLeftTurn && GameManager.isFirstRightTurn && GameManager.isSecondRightTurn && !GameManager.isThirdRightTurn && !GameManager.isFourthRightTurn)) {

					distance = Vector3.Distance (thirdRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, thirdRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (thirdRightPath [currentPoint].transform);

				} else if (GameManager.isFirstLeftTurn && GameManager.isFirstRightTurn && GameManager.isSecondRightTurn && GameManager.isThirdRightTurn && !GameManager.isFourthRightTurn)  {

					distance = Vector3.Distance (path [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, path [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (path [currentPoint].transform);
				}
			}

			if (distance <= reachDistance) {
				currentPoint++;

			}
		} else if (totalTurns.Equals ("1L2R3L")) {
			// Left, right, left: firstLeftPath, then firstRightPath after isFirstLeftTurn, then
			// secondLeftPath after isFirstRightTurn, then path after isSecondLeftTurn.
			float distance = 0.0f;
			if (currentPoint < path.Length) {
				if (!GameManager.isFirstLeftTurn && !GameManager.isFirstRightTurn && !GameManager.isSecondLeftTurn) {

					distance = Vector3.Distance (firstLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstLeftPath [currentPoint].transform);

				} else if (GameManager.isFirstLeftTurn && !GameManager.isFirstRightTurn && !GameManager.isSecondLeftTurn) {
					distance = Vector3.Distance (firstRightPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, firstRightPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (firstRightPath [currentPoint].transform);
				} else if ((GameManager.isFirstLeftTurn && GameManager.isFirstRightTurn && !GameManager.isSecondLeftTurn)) {

					distance = Vector3.Distance (secondLeftPath [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, secondLeftPath [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (secondLeftPath [currentPoint].transform);

				} else if (GameManager.isFirstLeftTurn && GameManager.isFirstRightTurn && GameManager.isSecondLeftTurn)  {

					distance = Vector3.Distance (path [currentPoint].position, this.gameObject.transform.position);
					this.gameObject.transform.position = Vector3.MoveTowards (this.gameObject.transform.position, path [currentPoint].position, Time.deltaTime * (GameManager.speed * 0.75f));
					this.gameObject.transform.LookAt (path [currentPoint].transform);
				}
			}

			// Once currentPoint reaches path.Length in any layout, the object stays where it
			// stopped, because nothing in this class rewinds the index.
			if (distance <= reachDistance) {
				currentPoint++;
			}
		 }
	}


}
