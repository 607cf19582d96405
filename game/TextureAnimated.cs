/*
 * Plays a sprite-sheet animation by stepping the main texture's offset through a grid of _uvTieX
 * by _uvTieY frames at _fps frames per second.
 */
using UnityEngine;

public class TextureAnimated : MonoBehaviour
{
	public int _uvTieX = 1;
	public int _uvTieY = 1;
	
	public int _fps = 10;
	
	private Vector2 _size;
	
	private Renderer _myRenderer;
	private int _lastIndex = -1;
	
	void Start()
	{
	_size = new Vector2(1.0f / _uvTieX, 1.0f / _uvTieY);
		_myRenderer = renderer;
		
		if (_myRenderer == null)
		{
			enabled = false;
		}
	}
	
	void Update()
	{
	int index = (int)(Time.timeSinceLevelLoad * _fps) % (_uvTieX * _uvTieY);
		
	if (index != _lastIndex)
	{
		int uIndex = index % _uvTieX;
		int vIndex = index / _uvTieX;
			
		// Frames run left to right, starting from the top row. Example: on a 4 by 2 grid, index 5
		// gives u 1 and v 1. That makes the offset (0.25, 0), the second cell of the bottom row.
		Vector2 offset = new Vector2 (uIndex * _size.x, 1.0f - _size.y - vIndex * _size.y);
			
			_myRenderer.material.SetTextureOffset("_MainTex", offset);
			_myRenderer.material.SetTextureScale("_MainTex", _size);
			
			_lastIndex = index;
		}
	}
}
