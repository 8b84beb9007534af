// 调用方 using 的命名空间；空命名空间不能被 using，各放一个内部锚类型
namespace Basic { internal static class NamespaceAnchor { } }
namespace Basic.Manager { internal static class NamespaceAnchor { } }
namespace Basic.Data { internal static class NamespaceAnchor { } }

namespace Basic.Protocols
{
    // 以名字称呼的命令号
    public enum PROTOCOL
    {
        /// <summary>
        /// The enum value is the command id, so casting B_HTTP_BIND to int gives 10002.
        /// </summary>
        B_HTTP_BIND = 10002,
    }
}
