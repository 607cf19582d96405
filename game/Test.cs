/*
 * While the left mouse button is held, spawns MyEffect at the cursor one unit in front of the
 * camera cached in Awake, at most once per cooldown.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Test : MonoBehaviour
{
    public virtual void Awake()
    {
        g_camera = Camera.main;
        g_camTransform = g_camera.transform;
    }
    
    public virtual void Update()
    {
        if(cooldown > 0)
            cooldown -= Time.deltaTime;
        
        var mouse = Input.mousePosition;
        var worldRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        // A z of 1.0 is the distance from the camera, not a world coordinate.
        var worldPosition = g_camera.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, 1.0f));
        
        if(Input.GetMouseButton(0) && cooldown <= 0)
        {
            effect = (GameObject)Instantiate(MyEffect, worldPosition, Quaternion.Euler(ClickHintRotate));
            // Held down, this gives roughly six or seven spawns per second.
            cooldown = 0.15f;
        }
    }
    
    public virtual void Main() {}
}
