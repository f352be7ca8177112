-- The tables and columns that the procedures' cursors read. Dates are stored as 'yyyy-MM-dd' text.
CREATE TABLE Parametr (
  ParTabla   CHAR(10)      NOT NULL,
  ParParamet CHAR(10)      NOT NULL,
  ParIndice  SMALLINT      NOT NULL,
  ParValorCa VARCHAR(100),
  ParValorNu DECIMAL(15,4),
  ParValorFe DATE,
  PRIMARY KEY (ParTabla, ParParamet, ParIndice)
);

CREATE TABLE Basicos (
  BasId   SMALLINT NOT NULL PRIMARY KEY,
  BasDesc VARCHAR(45)
);

CREATE TABLE Basicos1 (
  BasId  SMALLINT NOT NULL REFERENCES Basicos (BasId),
  CarId  SMALLINT NOT NULL,
  BasImp DECIMAL(12,2),
  CCId   CHAR(12),
  PRIMARY KEY (BasId, CarId)
);

CREATE TABLE CargosFu (
  FunId    INTEGER  NOT NULL,
  FunAL    SMALLINT NOT NULL,
  FunImp1  DECIMAL(12,2),
  FunImp2  DECIMAL(12,2),
  FunImp3  DECIMAL(12,2),
  FunImp4  DECIMAL(12,2),
  FunImp5  DECIMAL(12,2),
  FunImp6  DECIMAL(12,2),
  FunImp7  DECIMAL(12,2),
  FunImp8  DECIMAL(12,2),
  FunImp9  DECIMAL(12,2),
  FunImp10 DECIMAL(12,2),
  FunImp11 DECIMAL(12,2),
  FunImp12 DECIMAL(12,2),
  PRIMARY KEY (FunId, FunAL)
);

CREATE TABLE Concept (
  ConId    SMALLINT NOT NULL PRIMARY KEY,
  ConClase CHAR(1)
);

CREATE TABLE Aporte1 (
  AporId     SMALLINT NOT NULL,
  AporConId  SMALLINT NOT NULL,
  AporPorGra DECIMAL(7,3),
  PRIMARY KEY (AporId, AporConId)
);

-- Liquidation types.
CREATE TABLE TipoLiq (
  TLId       CHAR(3) NOT NULL PRIMARY KEY,
  TLAdelanto CHAR(1)
);

-- The concepts of the payroll history.
CREATE TABLE HisConcep (
  HConId     SMALLINT NOT NULL PRIMARY KEY,
  HAporId    SMALLINT,
  HConPorGra DECIMAL(7,3)
);

-- The lines of the payroll history.
CREATE TABLE HisLinea (
  HCorLiq INTEGER  NOT NULL,
  HCorLin SMALLINT NOT NULL,
  FunId   INTEGER  NOT NULL,
  TLId    CHAR(3)  NOT NULL REFERENCES TipoLiq (TLId),
  HPLFch  DATE     NOT NULL,
  HConId  SMALLINT NOT NULL REFERENCES HisConcep (HConId),
  HMovImp DECIMAL(12,2),
  PRIMARY KEY (HCorLiq, HCorLin)
);
