/// <summary>
/// Stand-in for the store of the strings the code hides from a reader. It decodes nothing: each
/// id comes back as the neutral placeholder "q" + id, so names built from it stay distinct.
/// </summary>
public static class q
{
    public static string bv(int id)
    {
        return "q" + id.ToString();
    }
}
