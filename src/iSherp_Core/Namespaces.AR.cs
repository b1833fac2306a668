// Namespaces the receivables pages import that hold no type of their own.
namespace iSherp_Core.Custom_Classes { }
namespace iSherp_Core.Custom_Classes.GL { }
namespace GLDataLayer.AP.RPT { }
