/*
 * Holds no members; GetAllAnlagenWithTPM on the context materializes Anlage instead.
 */
namespace AutonomousMaintenance
{
public class GetAllAnlagenWithTPM_Result
{

    public GetAllAnlagenWithTPM_Result()
    {

    }
}

}
