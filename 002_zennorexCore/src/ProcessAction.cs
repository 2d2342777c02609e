/*
 * Declares process actions, with None first, and an interface that reports the process being
 * shown.
 */
namespace zennorex.Core
{
    public enum ProcessAction
    {
        None,
        ZaehlerstandAnpassen,
        Anmelden,
        ProfilEditieren,
        AbschlagAendern,
        AbschlagBerechnen
    }

    /// <summary>
    /// Implementers expose a read-only ProcessAction naming the process they present.
    /// </summary>
    public interface ProcessPresenter {
        ProcessAction PresentedProcess { get;  }
    }
}
