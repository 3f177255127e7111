-- Stand-in for the product's facti database, which its other programs create: the tables that
-- Optimizador Plus checks, with the columns that its key list names and a few rows each. Only
-- catmonedas, equipo, logacceso, sisgrupos, timbrador already have their keys.
-- No USE line: load it into the database of your choice.

CREATE TABLE `cfdaddendas` (
  `idCfdFactura` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdaddendas` (`idCfdFactura`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdconceptos` (
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdCFDFacturas` int(11) DEFAULT NULL,
  `ClaveIEDU` varchar(100) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdconceptos` (`IdEmpresa`, `IdCFDFacturas`, `ClaveIEDU`) VALUES
(1, 1, 'ClaveIEDU1'),
(2, 2, 'ClaveIEDU2'),
(3, 3, 'ClaveIEDU3');

CREATE TABLE `cfdfacturas` (
  `Serie` varchar(100) DEFAULT NULL,
  `Folio` varchar(100) DEFAULT NULL,
  `Fecha` datetime DEFAULT NULL,
  `tipoDeComprobante` varchar(100) DEFAULT NULL,
  `IdEmpresa` int(11) DEFAULT NULL,
  `idMoneda` int(11) DEFAULT NULL,
  `idGUID` varchar(40) DEFAULT NULL,
  `idReceptor` int(11) DEFAULT NULL,
  `Version` varchar(100) DEFAULT NULL,
  `Sello` varchar(100) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdfacturas` (`Serie`, `Folio`, `Fecha`, `tipoDeComprobante`, `IdEmpresa`, `idMoneda`, `idGUID`, `idReceptor`, `Version`, `Sello`) VALUES
('Serie1', 'Folio1', '2024-01-01 10:00:00', 'tipoDeComprobante1', 1, 1, 'idGUID1', 1, 'Version1', 'Sello1'),
('Serie2', 'Folio2', '2024-01-02 10:00:00', 'tipoDeComprobante2', 2, 2, 'idGUID2', 2, 'Version2', 'Sello2'),
('Serie3', 'Folio3', '2024-01-03 10:00:00', 'tipoDeComprobante3', 3, 3, 'idGUID3', 3, 'Version3', 'Sello3');

CREATE TABLE `cfdfacturasadic` (
  `IdExterno` varchar(50) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdfacturasadic` (`IdExterno`) VALUES
('IdExterno1'),
('IdExterno2'),
('IdExterno3');

CREATE TABLE `cfditimbres` (
  `idEmpresa` int(11) DEFAULT NULL,
  `idCfdFactura` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfditimbres` (`idEmpresa`, `idCfdFactura`) VALUES
(1, 1),
(2, 2),
(3, 3);

CREATE TABLE `catreceptor` (
  `IdExt` varchar(50) DEFAULT NULL,
  `RfcCli` varchar(100) DEFAULT NULL,
  `IdEmpresa` int(11) DEFAULT NULL,
  `TipoContrib` varchar(100) DEFAULT NULL,
  `TipoCli` varchar(100) DEFAULT NULL,
  `CorreoElect` varchar(100) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catreceptor` (`IdExt`, `RfcCli`, `IdEmpresa`, `TipoContrib`, `TipoCli`, `CorreoElect`) VALUES
('IdExt1', 'RfcCli1', 1, 'TipoContrib1', 'TipoCli1', 'CorreoElect1'),
('IdExt2', 'RfcCli2', 2, 'TipoContrib2', 'TipoCli2', 'CorreoElect2'),
('IdExt3', 'RfcCli3', 3, 'TipoContrib3', 'TipoCli3', 'CorreoElect3');

CREATE TABLE `auxalmacensolrazo` (
  `Almacen` varchar(100) DEFAULT NULL,
  `Entidad` varchar(100) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `auxalmacensolrazo` (`Almacen`, `Entidad`) VALUES
('Almacen1', 'Entidad1'),
('Almacen2', 'Entidad2'),
('Almacen3', 'Entidad3');

CREATE TABLE `cataddendas` (
  `idEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cataddendas` (`idEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catempresadonataria` (
  `ClaveIEDU` varchar(100) DEFAULT NULL,
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catempresadonataria` (`ClaveIEDU`, `IdEmpresa`) VALUES
('ClaveIEDU1', 1),
('ClaveIEDU2', 2),
('ClaveIEDU3', 3);

CREATE TABLE `catempresadetallista` (
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catempresadetallista` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catempresaine` (
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catempresaine` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catempresaleyendas` (
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catempresaleyendas` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catempresapagoespecie` (
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catempresapagoespecie` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catempresaservconstruc` (
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catempresaservconstruc` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catimpuestos2` (
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catimpuestos2` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catimpuestoslocales` (
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catimpuestoslocales` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catinmueble` (
  `Clave` varchar(100) DEFAULT NULL,
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catinmueble` (`Clave`, `IdEmpresa`) VALUES
('Clave1', 1),
('Clave2', 2),
('Clave3', 3);

CREATE TABLE `catmonedas` (
  `idEmpresa` int(11) DEFAULT NULL,
  KEY `idEmpresa` (`idEmpresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catmonedas` (`idEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catordenestaller` (
  `idEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catordenestaller` (`idEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catprodserv` (
  `baseIVA` decimal(18,2) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catprodserv` (`baseIVA`) VALUES
(1.50),
(2.50),
(3.50);

CREATE TABLE `catreceptoradic` (
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdCli` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catreceptoradic` (`IdEmpresa`, `IdCli`) VALUES
(1, 1),
(2, 2),
(3, 3);

CREATE TABLE `catreceptorcontacto` (
  `IdReceptor` int(11) DEFAULT NULL,
  `RFC` varchar(100) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catreceptorcontacto` (`IdReceptor`, `RFC`) VALUES
(1, 'RFC1'),
(2, 'RFC2'),
(3, 'RFC3');

CREATE TABLE `catsubcategorias` (
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catsubcategorias` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `catusuarios` (
  `IdEmpresa` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `catusuarios` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdacreditamientoieps` (
  `IdCfdFactura` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdacreditamientoieps` (`IdCfdFactura`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfddetallista` (
  `IdCfdFactura` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfddetallista` (`IdCfdFactura`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfddonataria` (
  `IdCFDFacturas` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfddonataria` (`IdCFDFacturas`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdfacturas_impuestos` (
  `idCfdFactura` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdfacturas_impuestos` (`idCfdFactura`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdfacturascfdirelacionados` (
  `IdCFDFacturas` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdfacturascfdirelacionados` (`IdCFDFacturas`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdiacusecanceldetalle` (
  `IdAcuse` int(11) DEFAULT NULL,
  `UUID` varchar(40) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdiacusecanceldetalle` (`IdAcuse`, `UUID`) VALUES
(1, 'UUID1'),
(2, 'UUID2'),
(3, 'UUID3');

CREATE TABLE `cfdimpuestolocal` (
  `IdCFDFacturas` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdimpuestolocal` (`IdCFDFacturas`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdine` (
  `IdCfdFactura` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdine` (`IdCfdFactura`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdleyendas` (
  `IdCFDFacturas` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdleyendas` (`IdCFDFacturas`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdnotarios` (
  `Clave` varchar(100) DEFAULT NULL,
  `IdCFDFacturas` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdnotarios` (`Clave`, `IdCFDFacturas`) VALUES
('Clave1', 1),
('Clave2', 2),
('Clave3', 3);

CREATE TABLE `cfdnotariosdet` (
  `IdOp` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdnotariosdet` (`IdOp`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdpagoespecie` (
  `IdCfdFactura` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdpagoespecie` (`IdCfdFactura`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdservconstruc` (
  `IdCfdFactura` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdservconstruc` (`IdCfdFactura`) VALUES
(1),
(2),
(3);

CREATE TABLE `cfdvehiculousado` (
  `IdCfdFactura` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `cfdvehiculousado` (`IdCfdFactura`) VALUES
(1),
(2),
(3);

CREATE TABLE `detopenotario` (
  `IdAdEnaje` int(11) DEFAULT NULL,
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdOp` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `detopenotario` (`IdAdEnaje`, `IdEmpresa`, `IdOp`) VALUES
(1, 1, 1),
(2, 2, 2),
(3, 3, 3);

CREATE TABLE `equipo` (
  `Clave` varchar(100) DEFAULT NULL,
  KEY `Clave` (`Clave`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `equipo` (`Clave`) VALUES
('Clave1'),
('Clave2'),
('Clave3');

CREATE TABLE `logacceso` (
  `IdUsuario` int(11) DEFAULT NULL,
  KEY `IdUsuario` (`IdUsuario`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `logacceso` (`IdUsuario`) VALUES
(1),
(2),
(3);

CREATE TABLE `logsistema` (
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdUsuario` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `logsistema` (`IdEmpresa`, `IdUsuario`) VALUES
(1, 1),
(2, 2),
(3, 3);

CREATE TABLE `operacionesnotario` (
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdInmueble` int(11) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `operacionesnotario` (`IdEmpresa`, `IdInmueble`) VALUES
(1, 1),
(2, 2),
(3, 3);

CREATE TABLE `sisgrupos` (
  `IdEmpresa` int(11) DEFAULT NULL,
  KEY `IdEmpresa` (`IdEmpresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `sisgrupos` (`IdEmpresa`) VALUES
(1),
(2),
(3);

CREATE TABLE `sisusuarios` (
  `ClaveHist1` varchar(100) DEFAULT NULL,
  `ClaveHist2` varchar(100) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `sisusuarios` (`ClaveHist1`, `ClaveHist2`) VALUES
('ClaveHist11', 'ClaveHist21'),
('ClaveHist12', 'ClaveHist22'),
('ClaveHist13', 'ClaveHist23');

CREATE TABLE `timbrador` (
  `Clave` varchar(100) DEFAULT NULL,
  KEY `Clave` (`Clave`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `timbrador` (`Clave`) VALUES
('Clave1'),
('Clave2'),
('Clave3');

CREATE TABLE `tburls` (
  `Clave` varchar(100) DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `tburls` (`Clave`) VALUES
('Clave1'),
('Clave2'),
('Clave3');
