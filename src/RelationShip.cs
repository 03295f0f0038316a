/// <summary>
/// One related solution: code is its index in the solution list, relation the pieces that differ.
/// </summary>
public class RelationShip
{
    public string code;
    public string relation;

    public RelationShip(string code, string relation)
    {
        this.code = code;
        this.relation = relation;
    }
}
