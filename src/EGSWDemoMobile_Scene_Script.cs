/*
 * A Unity demo behaviour that shows a per-second frame count, slowly orbits a camera found by name
 * around the world origin, and spawns ten randomly placed, randomly coloured copies of a prefab,
 * one per frame. On a click it raycasts into the scene and queues a timed series of water,
 * sky-force and fire shock waves at the hit point. Start calls EGSW.Init before any Update can
 * reach the Emit calls.
 */
using UnityEngine;

public class EGSWDemoMobile_Scene_Script : MonoBehaviour {
    public GameObject _cube ;
    private GameObject _camera;
    private float _fps ;
    private int _frames ;
    /// <summary>
    /// Counts down once per Update, so all ten cubes exist after the first ten frames.
    /// </summary>
    private int _cubesLeft = 10;
    // Use this for initialization
    void Start () {
        EGSW.Init(EGSWQuality.Balanced);
        // Looked up by the exact name "__MainCamera"; the click raycast uses Camera.main instead.
        _camera = GameObject.Find("__MainCamera").gameObject;
    }
    
    // Update is called once per frame
    void Update () {
        //FPS
        if(Mathf.Floor(Time.time) != Mathf.Floor(Time.time - Time.deltaTime)) { 
            // A whole-second boundary was crossed, e.g. Time.time 2.01 with deltaTime 0.02 gives
            // floors 2 and 1, so last second's count is published; the label reads 0 until the
            // first boundary.
            _fps = _frames; 
            _frames = 0; 
        } 
        _frames++; 
        
        
        //Rotate camera
        _camera.transform.RotateAround(Vector3.zero, Vector3.up,  5 * Time.deltaTime);

        //spawn cubes
        if(_cubesLeft > 0) {
            // Spawned at height 3, anywhere within ±5 on x and z, with a random orientation.
            GameObject o = Instantiate(_cube, 
                                       new Vector3(Random.Range(-5f, 5f), 3, Random.Range(-5f, 5f)),
                                       Random.rotation) as GameObject;
            o.renderer.material.color = new Color( Random.Range(0f,1f), Random.Range(0f,1f), Random.Range(0f,1f), 1);
            _cubesLeft--; 
        } 
        
        //Touch handling
        if (Input.GetMouseButtonDown(0))  {
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            RaycastHit hit = new RaycastHit(); 
            // A click that hits no collider emits nothing.
            if (Physics.Raycast (ray,out hit)) {
                // Three identical water waves 0.1 seconds apart, all at the hit point.
                EGSW.Emit(
                    ShockWaveType.WATER, 
                    hit.point, 
                    EGSW.Speed(-10), 
                    EGSW.InitialScale(1), 
                    EGSW.Delay(0), 
                    EGSW.Force(-2)
                );

                EGSW.Emit(
                    ShockWaveType.WATER, 
                    hit.point, 
                    EGSW.Speed(-10), 
                    EGSW.InitialScale(1), 
                    EGSW.Delay(0.1f), 
                    EGSW.Force(-2)
                ); 

                EGSW.Emit(
                    ShockWaveType.WATER, 
                    hit.point, 
                    EGSW.Speed(-10), 
                    EGSW.InitialScale(1), 
                    EGSW.Delay(0.2f), 
                    EGSW.Force(-2)
                ); 

                // At one second, a wave starting at a tenth of the scale with ten times the force.
                EGSW.Emit(
                    ShockWaveType.WATER, 
                    hit.point, 
                    EGSW.Speed(-10), 
                    EGSW.InitialScale(0.1f), 
                    EGSW.Delay(1f), 
                    EGSW.Force(-20)
                ); 

                  
                EGSW.Emit(
                    ShockWaveType.SKYFORCE, 
                    hit.point, 
                    EGSW.Speed(40), 
                    EGSW.Delay(1.5f), 
                    EGSW.Force(1) 
                ); 
                
                // After the sky force at 1.5 seconds, fire waves follow at 1.6, 1.7 and 1.8
                // seconds.
                EGSW.Emit(  
                    ShockWaveType.FIRE, 
                    hit.point, 
                    EGSW.Speed(20),
                    EGSW.Delay(1.6f), 
                    EGSW.Force(1000) 
                ); 
                EGSW.Emit(  
                    ShockWaveType.FIRE, 
                    hit.point, 
                    EGSW.Speed(20),
                    EGSW.Delay(1.7f), 
                    EGSW.Force(1000) 
                ); 
                EGSW.Emit(  
                    ShockWaveType.FIRE, 
                    hit.point, 
                    EGSW.Speed(20),
                    EGSW.Delay(1.8f), 
                    EGSW.Force(1000) 
                ); 
            }
        }
    } 
    
    void OnGUI() { 
        // The {0:0} format rounds the count to a whole number.
        GUILayout.Label(string.Format("FPS: {0:0}", _fps));
    }
}
