// Namespaces the receivables pages import that hold no type of their own.
namespace iSherp_Core.Custom_Classes { }
namespace iSherp_Core.Custom_Classes.GL { }
namespace GLDataLayer.AP.RPT { }
namespace GLDataLayer.Database_Layer.Schema.Framework { }
namespace iSherp_Core.Database_Layer { }
namespace iSherp_Core.InputValidations { }
namespace SYVEVIA_SERVICE { }
namespace alroRex.Models { }
namespace iSherp_Core.Localization.UI { }
namespace GLDataLayer.EDMX { }
