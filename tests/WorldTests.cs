using UnityEngine;
using Xunit;

public class WorldTests : World {

	[Fact]
	public void theChosenCharacterAndVehicleAreShown () {
		GameConstants.activeCharacter = 2;
		mission (3);
		Assert.True (shown ("character2") && shown ("smallCar"));
		Assert.False (shown ("character1") || shown ("character3") || shown ("largeCar"));
		Assert.Equal ("uniform2", find ("uniform").GetComponent<MeshRenderer> ().materials [1].name);
		GameConstants.activeCharacter = 1;
		mission (3);
		Assert.True (shown ("largeCar"));
		Assert.False (shown ("smallCar"));
	}

	[Fact]
	public void aGarbageRunOnMission1Completes () {
		mission (1);
		play ("tap GarbageTruck.pickUpGarbage");
		Animator truck = find ("garbageTruck").GetComponent<Animator> ();
		Assert.Same (find ("hooks").transform, find ("trashCan").transform.parent);
		Assert.True (truck.bools ["isPick"]);
		play ("wait 7.1");
		Assert.True (truck.bools ["isDrop"]);
		play ("wait 8.3");
		Assert.False (shown ("trashCan") || shown ("garbage"));
		Assert.True (shown ("mainCam") && shown ("mainCanvas"));
		Assert.False (find ("player").GetComponent<Rigidbody> ().isKinematic);
		play ("wait 1.6");
		Assert.True (shown ("levelCompletePanel"));
	}

	[Fact]
	public void fromMission4TheFirstRunShowsTheNextDestination () {
		mission (4);
		play ("tap GarbageTruck.returnToGame", "wait 2");
		Assert.True (shown ("nextDestination"));
		Assert.False (shown ("levelCompletePanel"));
		play ("tap GarbageTruck.returnToGame", "wait 2");
		Assert.True (shown ("levelCompletePanel"));
	}

	[Fact]
	public void anEnemyHittingTheTruckTakesThreeSeconds () {
		mission (3);
		play ("move enemy3_1 -100 0 1", "wait 0.5", "move enemy3_2 -98 0 0", "wait 0.5");
		Assert.Equal (300 - 1 - 6, get<Timer> ().timeLeft, 1);
	}

	[Fact]
	public void theCivilianWalksBackAndGoes () {
		mission (3);
		play ("tap GarbageTruck.CivilianReturn", "wait 0.4");
		Assert.True (find ("civilian").GetComponent<Animator> ().bools ["isWalking"]);
		Assert.True (find ("civilian").GetComponent<MyWayPoint> ().reverse);
		play ("wait 4.7");
		Assert.False (shown ("civilian"));
	}

	[Fact]
	public void aWalkerStopsAtTheEndForwardAndLoopsInReverse () {
		mission (3);
		MyWayPoint walk = get<MyWayPoint> ();
		play ("wait 4");
		Assert.False (walk.go);
		Assert.True (Vector3.Distance (find ("wayPoint3").transform.position, walk.transform.position) < 1);
		play ("set MyWayPoint.reverse true", "set MyWayPoint.go true", "wait 2.6");
		Assert.True (walk.go);
		Assert.Equal (2, walk.num);
		Assert.True (Vector3.Distance (find ("wayPoint1").transform.position, walk.transform.position) < 2);
		walk.rand = true;
		walk.waypoints = new GameObject[6];
		play ("wait 20");
		Assert.InRange (walk.num, 0, 2);
		Assert.Equal (0, count ("Error"));
	}

	[Fact]
	public void anEnemySeesThePlayerOnlyWithinRange () {
		mission (3);
		play ("wait 1");
		Assert.False (find ("enemy3_1").GetComponent<EnemyAI> ().playerDetected);
		play ("move player 400 0 60", "wait 1");
		Assert.True (find ("enemy3_1").GetComponent<EnemyAI> ().playerDetected);
		Assert.True (find ("enemy3_1").GetComponent<Animator> ().bools ["playerDetected"]);
	}

	[Fact]
	public void camerasFollowAndLookAtTheirTargets () {
		mission (3);
		Quaternion start = find ("player").transform.rotation;
		play ("wait 4");
		Transform player = find ("player").transform, camera = find ("mainCam").transform, look = find ("lookAtPlayer").transform;
		Vector3 behind = player.position - player.forward * 10 + new Vector3 (0, 5, 0);
		Assert.True (Vector3.Distance (behind, camera.position) < 0.2f);
		Assert.True (Vector3.Distance (player.position, camera.position + camera.forward * Vector3.Distance (player.position, camera.position)) < 0.2f);
		Assert.True (Vector3.Distance (player.position, look.position + look.forward * Vector3.Distance (player.position, look.position)) < 0.01f);
		Assert.Equal (start.eulerAngles.y, player.eulerAngles.y, 2);
		play ("mouse 2 10");
		Assert.Equal (start.eulerAngles.y + 30, player.eulerAngles.y, 2);
		Assert.Equal (300, player.eulerAngles.x, 2);
		Assert.Equal (60, SmoothMouseLook.ClampAngle (100, -60, 60));
		Assert.Equal (-40, SmoothMouseLook.ClampAngle (-400, -60, 60));
	}

	[Fact]
	public void theHeartBeatsFasterAsHealthFalls () {
		mission (3);
		HeartBeat heart = get<HeartBeat> ();
		play ("wait 0.1");
		Assert.Equal (1, heart.speed);
		play ("hurt 45", "wait 0.1");
		Assert.Equal (2.1f, heart.speed);
		play ("hurt 40", "wait 0.1");
		Assert.Equal (4.1f, heart.speed);
		Assert.InRange (heart.transform.localScale.x, 0, 1);
	}

	[Fact]
	public void bothHandsAreOnTheGun () {
		mission (3);
		play ("wait 0.1");
		IKHandling hands = get<IKHandling> ();
		Animator animator = hands.GetComponent<Animator> ();
		Assert.Equal ((1f, hands.IKTarget.position), animator.ikGoals [AvatarIKGoal.RightHand]);
		Assert.Equal ((1f, hands.IKTarget2.position), animator.ikGoals [AvatarIKGoal.LeftHand]);
	}

	[Fact]
	public void groundArrowsLightOneByOneThenRepeat () {
		mission (3);
		play ("wait 0.25");
		Assert.True (shown ("arrow1"));
		Assert.False (shown ("arrow2"));
		play ("wait 1.5");
		Assert.True (shown ("arrow2") && shown ("arrow3") && shown ("arrow4"));
		play ("wait 0.5");
		Assert.False (shown ("arrow1") || shown ("arrow4"));
		play ("wait 0.5");
		Assert.True (shown ("arrow1"));
	}

	[Fact]
	public void theEditorDrawsAnIconAtEachWaypoint () {
		mission (3);
		PlayerLoop.DrawGizmos ();
		Assert.Contains ("Gizmo wayPoint.png at (-90, 0, 10)", log.ToString ());
		Assert.Contains ("Gizmo wayPoint.png at (-80, 0, 10)", log.ToString ());
	}

	[Fact]
	public void playerAndCameraGoOffAndOnTogether () {
		mission (3);
		play ("tap LevelManager.togglePlayer false");
		Assert.False (shown ("player") || shown ("mainCam"));
		play ("tap LevelManager.togglePlayer true");
		Assert.True (shown ("player") && shown ("mainCam"));
	}

	[Fact]
	public void testModeForcesTheMissionAndCharacter () {
		play ("set LevelManager.testMode true", "set LevelManager.level 4", "set LevelManager.character 3", "load GamePlay");
		Assert.Equal (4, GameConstants.activeLevel);
		Assert.True (shown ("mission4") && shown ("character3"));
	}

	[Fact]
	public void screenMessagesFollowTheirObject () {
		Assert.Equal (1, count ("Screen Enabled"));
		play ("tap PrivacyPolicy.declinePolicy");
		Assert.Equal (1, count ("Screen Disabled"));
		play ("tap PrivacyPolicy.togglePrivacyPanel true");
		Assert.Equal (2, count ("Screen Enabled"));
	}
}
