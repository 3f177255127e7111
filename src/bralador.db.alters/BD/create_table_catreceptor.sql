CREATE TABLE `catreceptor_tmp`(
  `IdExt` varchar(50) DEFAULT NULL,
  `RfcCli` varchar(100) DEFAULT NULL,
  `IdEmpresa` int(11) DEFAULT NULL,
  `TipoContrib` varchar(100) DEFAULT NULL,
  `TipoCli` varchar(100) DEFAULT NULL,
  `CorreoElect` varchar(100) DEFAULT NULL,
  KEY `IdExt` (`IdExt`),
  KEY `RfcCli` (`RfcCli`),
  KEY `IdEmpresa` (`IdEmpresa`),
  KEY `TipoContrib` (`TipoContrib`),
  KEY `TipoCli` (`TipoCli`),
  KEY `CorreoElect` (`CorreoElect`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci