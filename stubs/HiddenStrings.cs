// Stand-in for the program's hidden string table (A.c302bc44e0a60370a761590187985e86c, aliased
// Strings in frmNewFolder). It decodes nothing and holds no text of the original: each string is
// the number it is asked by, so what depends on these strings can do no more than that allows.
namespace A
{
    internal static class c302bc44e0a60370a761590187985e86c
    {
        internal static string c260b1a763343106e608a7fc827a7ce19(int id)
        {
            return id.ToString();
        }
    }
}
