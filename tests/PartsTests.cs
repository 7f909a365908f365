/*
 * Checks small scene parts: the showroom swipe, the floating label, path following, the sound
 * manager, and helpers for nitro, time scale, screen scaling, the back key and first-run
 * preferences. Each part is made with its inspector fields set, driven by Host frames or touches,
 * and read back.
 */
using UnityEngine;
using Xunit;

public class PartsTests : Play
{
	[Fact]
	public void A_swipe_turns_the_stage_for_the_frames_it_gives_and_tilts_the_player_within_ten_degrees ()
	{
		// The inset is 800 by 480. A touch at its centre with a huge upward delta, in a frame of
		// 1/1024 s, turns the stage to 45 degrees over two seconds, while the player's tilt stops
		// at 10.
		CarRotationTouch showroom = Make<CarRotationTouch> (c => c.gameObject.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 800, 480));
		Host.Frame (0.05f);
		Touch swipe = new Touch ();
		swipe.position = new Vector2 (400, 240);
		swipe.deltaPosition = new Vector2 (1, 10000);
		swipe.phase = TouchPhase.Moved;
		Host.SetTouches (swipe);
		Host.Frame (1 / 1024f);
		Run (2f);
		Assert.Equal (45f, showroom.stage.eulerAngles.y, 2);
		Assert.Equal (10f, showroom.player.eulerAngles.x, 2);
	}

	[Fact]
	public void The_floating_label_follows_its_target_only_between_10_and_20_deep ()
	{
		// One camera sees layer 8, where the target is, and the other sees layer 5, where the
		// label is. At depth 15 the label sits at x 3 and keeps scale 2. At depth 25 the label
		// stays at x 3 and its scale reads 1.
		Make<Camera> (c => c.cullingMask = 1 << 8);
		Make<Camera> (c => c.cullingMask = 1 << 5);
		GameObject target = new GameObject ("target");
		target.layer = 8;
		target.transform.position = new Vector3 (3, 0, 15);
		FloatingCarText label = Make<FloatingCarText> (l => {
			l.target = target;
			l.gameObject.layer = 5;
			l.transform.localScale = new Vector3 (2, 2, 2);
		});
		Host.Frame (0.05f);
		Assert.Equal (3f, label.transform.position.x, 3);
		Assert.Equal (0f, label.transform.position.z, 3);
		Assert.Equal (2f, label.transform.localScale.x);
		target.transform.position = new Vector3 (6, 0, 25);
		Host.Frame (0.05f);
		Assert.Equal (3f, label.transform.position.x, 3);
		Assert.Equal (1f, label.transform.localScale.x);
	}

	static PathWay Path (bool circular)
	{
		return Make<PathWay> (p => {
			p.isCircular = circular;
			// These are the corners of a 10 by 10 square, added as children of the path in order.
			Vector3[] nodes = { new Vector3 (0, 0, 10), new Vector3 (10, 0, 10), new Vector3 (10, 0, 0), new Vector3 (0, 0, 0) };
			for (int i = 0; i < nodes.Length; i++) {
				GameObject node = new GameObject ("n" + i);
				node.transform.parent = p.transform;
				node.transform.position = nodes [i];
			}
		});
	}

	static Way_Points Follower (PathWay path, Transform start)
	{
		return Make<Way_Points> (w => {
			w.path = path;
			w.speed = 20;
			w.turnSpeed = 20;
			// A start transform turns on the custom start. Its name, n2, ends up matched to node
			// index 2.
			w.isCustomStart = start != null;
			w.objectToMoveTowards = start;
		});
	}

	[Fact]
	public void A_follower_goes_node_to_node_loops_a_circular_path_stops_at_an_open_ones_end_and_can_start_at_a_named_node ()
	{
		PathWay open = Path (false), circle = Path (true);
		Way_Points walker = Follower (open, null), looper = Follower (circle, null);
		Way_Points late = Follower (open, new GameObject ("n2").transform);
		Host.Frame (0.05f);
		Assert.Equal (2, late.currentNodeIndex);
		Assert.Equal (open.nodes [2], late.objectToMoveTowards);
		bool looped = false;
		// last holds the previous frame's index, so looped records a change from 2 to 0 within 80
		// frames of 0.05 s. On the open path, the walker ends disabled on node 3, within 2 units
		// of it.
		for (int i = 0, last = 0; i < 80; i++, last = looper.currentNodeIndex) {
			Host.Frame (0.05f);
			looped |= last == 2 && looper.currentNodeIndex == 0;
		}
		Assert.True (looped && looper.enabled);
		Assert.False (walker.enabled);
		Assert.Equal (3, walker.currentNodeIndex);
		Assert.True (Vector3.Distance (walker.transform.position, open.nodes [3].position) < 2);
	}

	[Fact]
	public void Sound_loops_start_and_stop_and_a_delayed_effect_plays_after_its_delay ()
	{
		SoundManager sounds = Make<SoundManager> ();
		sounds.playMovementSound ();
		sounds.playeTrainSound ();
		Assert.True (sounds.movementSource.isPlaying && sounds.trainSound.isPlaying);
		sounds.stopMovementSound ();
		sounds.stopTrainSound ();
		Assert.False (sounds.movementSource.isPlaying || sounds.trainSound.isPlaying);
		// The effect delayed by 0.5 s has not played at 0.45 s and has played at 0.55 s.
		sounds.playSoundEffect (sounds.ambienceSounf, 0.5f);
		Run (0.45f);
		Assert.Null (sounds.effectsSource.lastOneShot);
		Run (0.1f);
		Assert.Equal (sounds.ambienceSounf, sounds.effectsSource.lastOneShot);
		sounds.playTargetSound ();
		Assert.Equal (sounds.targetHitSound, sounds.effectsSource.clip);
		Assert.True (sounds.effectsSource.isPlaying);
	}

	[Fact]
	public void Small_parts_nitro_time_back_on_screen_scaling_back_key_and_first_preferences ()
	{
		NitroScript nitro = Make<NitroScript> ();
		Host.Frame (0.05f);
		Assert.Equal (0.5f, nitro.slider.sliderValue);
		Time.timeScale = 0;
		// HideAfterAnimation sets the time scale back to 1 from 0.
		Send (Make<DestroyAfterAnimation> (), "HideAfterAnimation");
		Assert.Equal (1f, Time.timeScale);

		// A 1600 by 960 screen doubles both values: 400 gives 800 and 240 gives 480. The back key
		// reads as pressed only in the frame of the press.
		Host.SetScreen (1600, 960);
		Assert.Equal (800f, Utils.getX (400));
		Assert.Equal (480f, Utils.getY (240));
		Host.PressKey (KeyCode.Escape);
		Assert.True (new Utils ().isBackKeyPressed ());
		Host.Frame (0.05f);
		Assert.False (new Utils ().isBackKeyPressed ());

		// The first call sets ad_flag to 1. A rateus of 1 stays 1 on a later call.
		UserPrefs.sharedInstance ();
		Assert.Equal (1, PlayerPrefs.GetInt ("ad_flag"));
		PlayerPrefs.SetInt ("rateus", 1);
		UserPrefs.sharedInstance ();
		Assert.Equal (1, PlayerPrefs.GetInt ("rateus"));
	}
}
