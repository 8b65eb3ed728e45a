/*
 * Applies an anti-roll force on each physics step: the difference in compression between the two
 * wheels, times coefficient, goes to wheel1, and its negative goes to wheel2.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour
{

    public TSSimpleCar_Wheel wheel1;

    public TSSimpleCar_Wheel wheel2;

    public float coefficient = 6000;

    private void FixedUpdate()
    {
        float antiRollBarForce = (wheel1.compression - wheel2.compression) * coefficient;
        wheel1.AntiRollBarForce = antiRollBarForce;
        wheel2.AntiRollBarForce = -antiRollBarForce;

    }

}
