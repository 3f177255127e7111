CREATE TABLE `catordenestaller_tmp`(
  `idEmpresa` int(11) DEFAULT NULL,
  KEY `idEmpresa` (`idEmpresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci