/*
 * Shaded DynamicDialog with no size given and no content of its own.
 */
using GameManagement;
class HospitalKillDialog : DynamicDialog
{
    public HospitalKillDialog() : base("EmptyDialogWithShading")
    {

    }
}
