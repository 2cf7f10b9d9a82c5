/*
 * Steers a Rigidbody toward the mouse cursor each frame: the current heading comes from its
 * velocity and turns by at most rotSpeed degrees toward the cursor, and the velocity is then
 * rebuilt from that heading and a speed scaled from LineManager.Speed.
 */
using UnityEngine;


public class Missile : MonoBehaviour
{
   
    [SerializeField]
    private Camera cam;
    [SerializeField]
    private bool bossFlg;

    private float rotSpeed = 3;  // 回転速度
    private float speed = 3;

    private Vector3 target = Vector3.zero;

    private float Direction
    {
        get
        {
            Vector3 velocity = GetComponent<Rigidbody>().velocity;
            // Heading in degrees taken from the current velocity; a zero velocity gives 0, which
            // points along +x.
            return Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg;
        }
    }


    void SetVelocity(float direction, float speed)
    {
        float x = Mathf.Cos(Mathf.Deg2Rad * direction) * speed;
        float y = Mathf.Sin(Mathf.Deg2Rad * direction) * speed;

        // The Vector2 becomes a Vector3 with z set to 0, so the motion stays in the XY plane.
        GetComponent<Rigidbody>().velocity = new Vector2(x, y);
    }


    public void Initialize(bool boss)
    {
        bossFlg = boss;
    }
    

    void Update()
    {
        speed = LineManager.Speed*0.8f;
        // マウスのポジションをワールド座標に変換する.
        Vector3 mousePosition = Input.mousePosition;

        Vector3 mousePos = cam.ScreenToWorldPoint(mousePosition);
        Vector3 targetPos = transform.position;

        target = targetPos;

        // 方向を計算
        var sub = mousePos - targetPos;
        var direction = Mathf.Atan2(sub.y, sub.x) * Mathf.Rad2Deg;

        // 自機が向いている方向と、自機→ターゲット対象ベクトルの差分（絶対値）
        var diff = Mathf.Abs(Mathf.DeltaAngle(Direction, direction));

        var result = Direction;

        if (diff < rotSpeed)
        {
            // 一致
        }
        else
        {
            // DeltaAngle wraps to the range -180..180: a heading of 170 with the target at -170
            // gives +20, so the result is 173 and the missile turns the short way.
            if (Mathf.DeltaAngle(Direction, direction) > 0) result += rotSpeed;
            else result -= rotSpeed;
        }

        SetVelocity(result, speed);
    }
}
