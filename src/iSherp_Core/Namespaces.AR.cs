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
namespace alroRex.App_Start { }
namespace iSherp_Core.OPERA.ARLeasing.Contracts { }
namespace iSherp_Core.HRMS { }
namespace iSherp_Core.PKG { }
namespace iSherp_Core.SL.Cust { }
namespace iSherp_Core.Pkg { }
namespace iSherp_Core.BE { }
namespace iSherp_Core.Gen { }
