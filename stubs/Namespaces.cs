// Stands in for the GeneXus runtime: namespaces that the procedures only name in a using.
namespace GeneXus.Data.ADO { }
namespace GeneXus.Data.NTier.ADO { }
namespace GeneXus.Resources { }
namespace GeneXus.Cryptography { }
namespace GeneXus.Wrapper { }
namespace GeneXus.Reports { }
namespace GeneXus.Configuration { }
namespace GeneXus.Graphics { }
namespace GeneXus.XML { }
namespace GeneXus.Metadata { }
namespace GeneXus.Encryption { }
namespace GeneXus.Http.Client { }
namespace GeneXus.Notifications { }
namespace GeneXus.Services { }
namespace GeneXus.Search { }
