using Torvero.ClientStandardFunction;
using Torvero;


namespace Torvero.BizCheckLayout {
    /// <summary>
    /// Layout 체크를 논리적으로 구현한 클래스이다.
    /// 2007.08.23
    /// </summary>    
    public partial class clsBizCheckLayout 
    {

    }
}
