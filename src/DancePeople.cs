/*
 * Animates a bystander. On Start it plays a "dance" state from a random point, and WalkToTarget
 * switches it to walking along a list of waypoints. Update turns the character toward the current
 * point and moves it forward. It climbs on the final leg and deactivates the object after the last
 * point.
 */
using UnityEngine;

public class DancePeople : MonoBehaviour {

    public string[] danceArray;

    void Start()
    {
        PlayDance();
    }

    void PlayDance()
    {
        // The start time is a random normalized value from 0 to 0.9, so several dancers do not
        // move in step.
        GetComponent<Animator>().Play("dance", -1, Random.Range(0.0f, .9f));
       
        
    }
    public Transform[] walkPoints;
    public int nowPoint;
    public bool walkToTarget;
    public void WalkToTarget(Transform[] points)
    {
        walkPoints = points;
        walkToTarget = true;
        GetComponent<Animator>().CrossFade("IdleWalk",0.1f);

        // On the positive local x side of the last point, the walk starts at the second-to-last
        // point. Otherwise the character is placed at the first point and dropped onto whatever a
        // downward ray hits.
        if (walkPoints[walkPoints.Length -1].InverseTransformPoint(transform.position).x > 0)
        {
            nowPoint = walkPoints.Length - 2;
        }
        else
        {
            transform.position = new Vector3(walkPoints[0].position.x,transform.position.y,walkPoints[0].position.z);
            RaycastHit hitInfo ;
            if(Physics.Raycast(transform.position, - transform.up, out hitInfo))
            {
                transform.position = hitInfo.point;
            }
        }
    }

    void SetSpeed()
    {
		GetComponent<Animator>().speed =1;
       
    }

    void Update()
    {
        if (walkToTarget)
        {
            // transform.forward is set only to compute the yaw toward the point. The old rotation
            // is then restored and turned toward that yaw at up to 300 degrees per second, which
            // keeps the body upright.
            Quaternion oldRo = transform.rotation;
            transform.forward = walkPoints[nowPoint].position - transform.position;

            Vector3 newro = new Vector3(0, transform.eulerAngles.y, 0);
            transform.rotation = oldRo;

            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(newro), 300*Time.deltaTime);

            transform.Translate(0.0f, 0, 1 * Time.deltaTime);
            // On the final leg the character also rises 0.5 units per second.
            if (nowPoint == walkPoints.Length -1)
            {
                transform.Translate(0,.5f * Time.deltaTime, 0);
            }
            // Arrival uses the ground-plane distance, under 0.3 units, and ignores height.
            if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z),
                            new Vector2(walkPoints[nowPoint].position.x, walkPoints[nowPoint].position.z)) < 0.3f)
            {
                nowPoint++;
                if (nowPoint == walkPoints.Length-1)
                {
                    GetComponent<Animator>().CrossFade("UphillWalk", .5f);
                }
               
                    


                if (nowPoint == walkPoints.Length)
                {
                    walkToTarget = false;
                    gameObject.SetActive(false);
                }
                    
            }
        }
      

    }


}
