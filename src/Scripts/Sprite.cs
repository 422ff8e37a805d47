/*
 * Shows frames from a grid on a texture atlas by rewriting the UVs of a quad mesh. Awake builds
 * the quad unless useMesh is set, shows defaultFrame, and can start defaultAnimation. Each
 * FixedUpdate with autoAnimate calls Animate, which counts ticks, moves the frame on, applies the
 * end-of-animation rule, spawns objects and calls SetGfxFrame to map the chosen atlas cell to UVs.
 * The anim, frame and subFrame values are copied onto the Sprite in sendAnimation.
 */
using UnityEngine;
using System;

public class Sprite : MonoBehaviour
{
	public bool useMesh;
	public int frameSizeX;
	public int frameSizeY;
	public int sourceX;
	public int sourceY;
	public int sourceW;
	public int sourceH;
	public int textureSize;
	/// <summary>
	/// -1 means no animation is started in Awake.
	/// </summary>
	public int defaultAnimation = -1;
	public int defaultFrame;
	public bool defaultFlipX;
	public bool defaultFlipY;
	public bool autoAnimate;
	public bool stopped;
	public Sprite sendAnimation;
	public bool generateLeftPivot;
	public bool globalFlipX;

	[Serializable]
	public class AnimationObj
	{
		public string name;
		public int interval;
		public bool flipX;
		public bool flipY;
		public int[] frames;
		public int custom1;
		public int custom2;
		/// <summary>
		/// This decides what Animate does once the last frame has passed. afterX is the target
		/// frame or animation index.
		/// </summary>
		public Afters after;
		public int afterX;
		public GameObject spawn;
		public int spawnFrame;
		/// <summary>
		/// Inclusive frame range that isActive reports. With the default -1 bounds, no frame from 0
		/// up is active.
		/// </summary>
		public int activeStart = -1;
		public int activeEnd = -1;
	}

	public enum Afters
	{
		stop,
		gotoframeX,
		gotoanimX,
		destroy
	}

	[SerializeField]
	public AnimationObj[] animations;

	private float pixelSizeUV;
	private float pixelX;
	private float pixelY;
	private float pixelW;
	private float pixelH;
	private int framesPerRow;
	private int frameX;
	private int frameY;

	private bool markedForDestroy;

	private bool frameIsActive;
	private bool tempFlipX;

	public int anim
	{
		get;
		set;
	}

	public int subFrame
	{
		get;
		set;
	}

	public int frame
	{
		get;
		set;
	}

	private void Awake()
	{
		if ( !useMesh ) { ( GetComponent<MeshFilter>() ).mesh = Plane(); }
		SetGfxFrame( defaultFrame, defaultFlipX, defaultFlipY, true );
		if ( defaultAnimation > -1 ) { SetAnim( defaultAnimation, true ); }
	}

	private void FixedUpdate()
	{
		if ( autoAnimate ) { Animate(); }
	}

	private Mesh Plane()
	{
		Mesh mesh = new Mesh();
		// Integer halves centre the quad on the origin: a 64x64 frame spans -32 to 32 on both
		// axes.
		Vector3[] vertices =
		{
			new Vector3( 0 - frameSizeX / 2, 0 - frameSizeY / 2, 0 ),
			new Vector3( frameSizeX / 2, 0 - frameSizeY / 2, 0 ),
			new Vector3( 0 - frameSizeX / 2, frameSizeY / 2, 0 ),
			new Vector3( frameSizeX / 2, frameSizeY / 2, 0 )
		};

		if ( generateLeftPivot )
		{
			// With the left pivot, x runs from 0 to frameSizeX, so the origin sits on the left
			// edge.
			vertices = new Vector3[] {
				new Vector3( 0, 0 - frameSizeY / 2, 0 ),
				new Vector3( frameSizeX, 0 - frameSizeY / 2, 0 ),
				new Vector3( 0, frameSizeY / 2, 0 ),
				new Vector3( frameSizeX, frameSizeY / 2, 0 )
			};
		}

		pixelSizeUV = 1f / textureSize;
		framesPerRow = textureSize / frameSizeX;

		// The initial UVs always show cell 0.
		frameX = 0 % framesPerRow;
		frameY = 0 / framesPerRow;

		pixelX = pixelSizeUV * ( sourceX + ( frameX * frameSizeX ) );
		pixelY = pixelSizeUV * ( sourceY + ( frameY * frameSizeY ) );

		pixelW = pixelSizeUV * frameSizeX;
		pixelH = pixelSizeUV * frameSizeY;

		// V is taken as 1 minus the pixel offset, because pixel rows are counted from the top
		// while UV v grows upward.
		Vector2[] uv = new Vector2[] {
			new Vector2( pixelX, 1 - pixelY - pixelH ),
			new Vector2( pixelX + pixelW, 1 - pixelY - pixelH ),
			new Vector2( pixelX, 1 - pixelY ),
			new Vector2( pixelX + pixelW, 1 - pixelY )
		};
		// Two triangles over the four corners cover the whole quad.
		int[] triangles = new int[] { 3, 1, 0, 0, 2, 3 };

		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;

		return mesh;
	}

	public void SetGfxFrame( int frame, bool flipX, bool flipY, bool resetSubFrame )
	{
		pixelSizeUV = 1f / textureSize;
		// Cells wrap after sourceW pixels. For example, with sourceW 256, frameSizeX 64 and
		// textureSize 512, frame 6 gives column 2, row 1 and pixelX 128/512 = 0.25.
		framesPerRow = sourceW / frameSizeX;

		frameX = frame % framesPerRow;
		frameY = frame / framesPerRow;

		pixelX = pixelSizeUV * ( sourceX + ( frameX * frameSizeX ) );
		pixelY = pixelSizeUV * ( sourceY + ( frameY * frameSizeY ) );

		pixelW = pixelSizeUV * frameSizeX;
		pixelH = pixelSizeUV * frameSizeY;

		tempFlipX = flipX;
		// globalFlipX inverts whichever horizontal flip was requested.
		if ( globalFlipX ) { tempFlipX = !flipX; }

		if ( tempFlipX && !flipY )
		{
			// Starting at the far edge with a negative width makes the UVs run backwards, which
			// mirrors the image.
			pixelX = pixelX + pixelW;
			pixelW = pixelW * -1;
		}

		// Each mirror is applied only when the other axis is not flipped.
		if ( flipY && !tempFlipX )
		{
			pixelY = pixelY + pixelH;
			pixelH = pixelH * -1;
		}

		Vector2[] uv = new Vector2[] {
			new Vector2( pixelX, 1 - pixelY - pixelH ),
			new Vector2( pixelX + pixelW, 1 - pixelY - pixelH ),
			new Vector2( pixelX, 1 - pixelY ),
			new Vector2( pixelX + pixelW, 1 - pixelY )
		};
		( GetComponent<MeshFilter>() ).mesh.uv = uv;

		if ( resetSubFrame )
		{
			subFrame = 0;
		}
	}

	public void SetAnim( int animation, bool restart )
	{
		// Out-of-range or empty slots are ignored, and the current animation keeps running.
		if ( animation < animations.Length && animation > -1 && animations[ animation ] != null )
		{
			if ( anim != animation )
			{
				frame = 0;
				subFrame = 0;
			}
			// Staying on the same animation keeps its position unless restart is true.
			if ( anim == animation && restart )
			{
				frame = 0;
				subFrame = 0;
			}
			anim = animation;
			stopped = false;
			if ( sendAnimation != null )
			{
				// Only the index and stopped flag are passed on here; Animate copies frame and
				// subFrame.
				sendAnimation.anim = anim;
				sendAnimation.stopped = false;
			}
		}
	}

	public void SetAnimFind( string name, bool restart )
	{
		// The first slot whose name matches wins. An unknown name changes nothing.
		for ( int i = 0; i < animations.Length; ++i )
		{
			if ( animations[ i ] != null && animations[ i ].name == name )
			{
				if ( anim != i )
				{
					frame = 0;
					subFrame = 0;
				}
				if ( anim == i && restart )
				{
					frame = 0;
					subFrame = 0;
				}
				anim = i;
				stopped = false;
				if ( sendAnimation != null )
				{
					sendAnimation.anim = anim;
					sendAnimation.stopped = false;
				}

				break;
			}
		}
	}

	public void Animate()
	{
		markedForDestroy = false;

		if ( !stopped && animations[ anim ] != null )
		{
			subFrame++;

			// Each frame is held for interval+1 ticks. With interval 2, subFrame counts 1, 2, 3
			// and moves on at 3.
			if ( subFrame > animations[ anim ].interval )
			{
				frame++;
				subFrame = 0;

				// A spawn fires only when frame is stepped onto spawnFrame or jumped there by
				// gotoframeX. A wrap or restart to 0 does not fire it.
				if ( frame == animations[ anim ].spawnFrame && animations[ anim ].spawn != null )
				{
					GameObject go = Instantiate( animations[ anim ].spawn, transform.position, transform.rotation ) as GameObject;
					go.transform.parent = transform.root;
				}
			}

			if ( frame > animations[ anim ].frames.Length - 1 )
			{
				frame = 0;
				// stop does not set stopped. The frame is clamped back to the last one on every
				// tick instead.
				if ( animations[ anim ].after == Afters.stop ) { frame = animations[ anim ].frames.Length - 1; }

				if ( animations[ anim ].after == Afters.gotoframeX )
				{
					frame = animations[ anim ].afterX;
					if ( frame == animations[ anim ].spawnFrame && animations[ anim ].spawn != null )
					{
						GameObject go = Instantiate( animations[ anim ].spawn, transform.position, transform.rotation ) as GameObject;
						go.transform.parent = transform.root;
					}
				}

				// SetAnim with restart puts frame back to 0, so the new animation starts from its
				// first frame.
				if ( animations[ anim ].after == Afters.gotoanimX ) { SetAnim( animations[ anim ].afterX, true ); }
				else if ( animations[ anim ].after == Afters.destroy ) { markedForDestroy = true; }
			}

			if ( frame > -1 && frame < animations[ anim ].frames.Length )
			{
				SetGfxFrame( animations[ anim ].frames[ frame ], animations[ anim ].flipX, animations[ anim ].flipY, false );
			}
		}

		if ( sendAnimation != null )
		{
			sendAnimation.anim = anim;
			sendAnimation.frame = frame;
			sendAnimation.subFrame = subFrame;
		}
		// Destruction waits until the follower has been given the final state.
		if ( markedForDestroy ) { Destroy( gameObject ); }
	}

	public void Stop()
	{
		stopped = true;
		if ( sendAnimation != null )
		{
			sendAnimation.stopped = true;
		}
	}

	public bool isFlipX()
	{
		// Reads the current animation's flag, not the flip last applied by SetGfxFrame.
		tempFlipX = animations[ anim ].flipX;
		if ( globalFlipX ) { tempFlipX = !tempFlipX; }
		return tempFlipX;
	}

	public bool isFlipY()
	{
		return animations[ anim ].flipY;
	}

	public bool isActive()
	{
		frameIsActive = false;
		if ( frame >= animations[ anim ].activeStart && frame <= animations[ anim ].activeEnd ) { frameIsActive = true; }
		return frameIsActive;
	}
}
