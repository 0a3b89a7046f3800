// Replacement for the car controller's settings asset (RCC_Settings): one shared instance holding
// the two steering flags that the menu and the levels set.
public class RCC_Settings
{
    static RCC_Settings instance;
    public static RCC_Settings Instance => instance ?? (instance = new RCC_Settings());

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
