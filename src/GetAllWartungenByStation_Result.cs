/*
 * Holds no members; GetAllWartungenByStation on the context materializes Wartung instead.
 */
namespace AutonomousMaintenance
{
public class GetAllWartungenByStation_Result
{

    public GetAllWartungenByStation_Result()
    {

    }
}

}
