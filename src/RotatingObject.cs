/*
 * Spins this object around its local Z axis at _rotationSpeed degrees per second, scaled by frame
 * time.
 */
using UnityEngine;
public class RotatingObject: MonoBehaviour
{
    //ATRIBUTOS
    public int _rotationSpeed = 15;
    
    //FUNCIONES
    void Update()
    {
        transform.Rotate(0, 0, _rotationSpeed * Time.deltaTime);
    }
}
