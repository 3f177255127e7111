CREATE TABLE `cfdnotarios_tmp`(
  `Clave` varchar(100) DEFAULT NULL,
  `IdCFDFacturas` int(11) DEFAULT NULL,
  KEY `Clave` (`Clave`),
  KEY `IdCFDFacturas` (`IdCFDFacturas`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci