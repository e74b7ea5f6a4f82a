/*
 * Grows the sonar as a uniform scale over time and removes it once it reaches a size limit.
 */
using UnityEngine;



public class SonarBehaviour : MonoBehaviour {

    public SpriteRenderer sprite;

    public float _scaleFactor;
    public float _scaleMinus;
    public float _LimitSize;
    public float _StartSize;

    public float _velSonar;
   
  

	
	void Start ()
    {
        
	}

	void Update ()
    {
        // For example, with _scaleFactor 1, _scaleMinus 0.5, _velSonar 2 and _LimitSize 5, the
        // scale starts at 0.5 and the sonar lasts about two seconds.
        gameObject.transform.localScale = new Vector3(_scaleFactor - _scaleMinus, _scaleFactor - _scaleMinus, _scaleFactor - _scaleMinus);
        _scaleFactor += Time.deltaTime * _velSonar;

        if (_scaleFactor >= _LimitSize)
        {
            Destroy(gameObject);
        }
	}

}
