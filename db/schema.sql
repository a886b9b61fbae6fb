-- Tables of the leave planning procedures (SQLite)
CREATE TABLE Parametr (
	ParTabla TEXT NOT NULL,
	ParParamet TEXT NOT NULL,
	ParIndice INTEGER NOT NULL,
	ParValorNu NUMERIC,
	PRIMARY KEY (ParTabla, ParParamet, ParIndice)
);

CREATE TABLE Auditori (
	AudCorrela INTEGER NOT NULL,
	AudLinea INTEGER NOT NULL,
	AudFecha TEXT,
	AudHora TEXT,
	TarCodigo INTEGER,
	AudDescrip TEXT,
	AudFunId INTEGER,
	UsuNombre TEXT,
	PRIMARY KEY (AudCorrela, AudLinea)
);

CREATE TABLE Funciona (
	FunId INTEGER NOT NULL PRIMARY KEY,
	FunActEgr TEXT
);

CREATE TABLE CargosFu (
	FunId INTEGER NOT NULL,
	FunAL INTEGER NOT NULL,
	FunFecIngr TEXT,
	FunFecReco TEXT,
	FunFecBaja TEXT,
	DiLId INTEGER,
	FunMenJor TEXT,
	FunDiasTra INTEGER,
	FunHrsDiar NUMERIC,
	CalFerId TEXT,
	PRIMARY KEY (FunId, FunAL)
);

CREATE TABLE TipoLice (
	TLicId TEXT NOT NULL PRIMARY KEY,
	TLicDes TEXT COLLATE NOCASE,
	TLicTipo TEXT,
	TLicCantMa INTEGER,
	TLicFecFin TEXT,
	TLicReqAce TEXT,
	TLicFracci TEXT,
	TLicCantDi INTEGER
);

CREATE TABLE PlanLice (
	PLiCorrel INTEGER PRIMARY KEY AUTOINCREMENT,
	FunId INTEGER,
	FunAL INTEGER,
	TLicId TEXT,
	PLiDias INTEGER,
	PLiFecInic TEXT,
	PLiFecFin TEXT,
	PLiFecRein TEXT,
	PLiEstado TEXT,
	PLiAceptad TEXT,
	PLiObsSupe TEXT,
	PLiAnioGoz INTEGER,
	PLiCantDia INTEGER
);

CREATE TABLE CalFeria (
	CalFerId TEXT NOT NULL PRIMARY KEY,
	CalFerDsc TEXT,
	CalFerSemI TEXT,
	CalFerDomN INTEGER
);

CREATE TABLE CalFerDi (
	CalFerId TEXT NOT NULL,
	CalFerFch TEXT NOT NULL,
	CalFerDiaL INTEGER,
	PRIMARY KEY (CalFerId, CalFerFch)
);

CREATE TABLE FunAtrib (
	FunAId INTEGER NOT NULL PRIMARY KEY,
	FunADsc TEXT,
	FunATipo TEXT
);

CREATE TABLE FunAtrVa (
	FunId INTEGER NOT NULL,
	FunAId INTEGER NOT NULL,
	FunAValor TEXT,
	PRIMARY KEY (FunId, FunAId)
);
