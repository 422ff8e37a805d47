/*
 * Shows one cell of a grid-divided texture on a unit quad by rebuilding the mesh UVs. Update
 * compares the frame and grid size with the values Refresh last stored, clamps the frame and calls
 * Refresh only on a change; the CurrentFrame setter runs that check at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StaticSprite : MonoBehaviour
{
    [SerializeField]
    private float _currentFrame = 0;

    [SerializeField]
    private int _perRow = 4;
    [SerializeField]
    private int _perCol = 4;

    private int previousPerRow = -1;
    private int previousPerCol = -1;

    private int previousFrame = -1;

    public int CurrentFrame
    {
        get { return Mathf.FloorToInt(_currentFrame); }
        set {
            _currentFrame = value;
            Update();
        }
    }

    private void Awake()
    {
        // Seeding the stored values here means Update skips the rebuild until some value changes.
        previousFrame = CurrentFrame;
        previousPerRow = _perRow;
        previousPerCol = _perCol;
    }

    private void OnEnable()
    {
        if (Application.isPlaying)
        {
            Refresh();
        }
    }

    private void Update()
    {
        if (previousFrame != _currentFrame ||
            previousPerRow != _perRow ||
            previousPerCol != _perCol)
        {
            // With a 4 by 4 grid a frame of 20 becomes 15, and negative frames become 0.
            if (_currentFrame >= _perRow * _perCol)
                _currentFrame = _perRow * _perCol - 1;
            else if (_currentFrame < 0)
                _currentFrame = 0;

            Refresh();
        }
    }

    public void Refresh()
    {
        MeshFilter filter = GetComponent<MeshFilter>();
        
        float uSize = 1f / _perRow;
        float vSize = 1f / _perCol;

        // Get texture coords
        int u = CurrentFrame % _perRow;
        // Frames run left to right along each row: frame 6 with 4 per row is column 2, row 1.
        int v = CurrentFrame / _perRow;

        if (filter.sharedMesh == null)
        {
            filter.sharedMesh = new Mesh();
        }

        Mesh mesh = filter.sharedMesh;

        mesh.vertices = new Vector3[] {
            new Vector3(-.5f, -.5f, 0),
            new Vector3(.5f, -.5f, 0),
            new Vector3(-.5f, .5f, 0),
            new Vector3(.5f, .5f, 0)

        };
        mesh.triangles = new int[] {
            3, 1, 0,
            0, 2, 3
        };
        // Rows count down from the top of the texture, so row 1 of 4 spans v from 0.5 to 0.75.
        mesh.uv = new Vector2[] {
            new Vector2(u*uSize, 1 - (v + 1) * vSize),
            new Vector2((u + 1)*uSize, 1 - (v+1)*vSize),
            new Vector2(u*uSize, 1 - v*vSize),
            new Vector2((u+1)*uSize, 1 - v*vSize)
        };

        previousFrame = CurrentFrame;
        previousPerRow = _perRow;
        previousPerCol = _perCol;
    }
}
