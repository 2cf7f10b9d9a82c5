/*
 * Each frame rotates the object to face the mouse cursor, using the camera to turn the screen
 * position into world coordinates.
 */
using UnityEngine;

public class MissileRotate : MonoBehaviour
{
    [SerializeField]
    Camera cam;


    float rotSpeed = 3;  // 回転速度
    float speed = 3;


    void Update()
    {
        speed = LineManager.Speed * 0.5f;

        // マウスのポジションをワールド座標に変換する.
        Vector3 mousePosition = Input.mousePosition;
 
        Vector3 mousePos = cam.ScreenToWorldPoint(mousePosition);


        transform.LookAt2D(mousePos, Vector2.up);

    }
}
